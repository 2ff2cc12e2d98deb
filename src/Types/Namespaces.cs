// Namespaces that files of this assembly import and that hold no type of their own.
namespace Brimeto.Types.Cs { }
namespace Brimeto.Types.Contract { }
namespace Brimeto.Types.Times { }
namespace Brimeto.Types.IVariables { }
namespace Brimeto.Types.Angles { }
namespace Brimeto.Types.Exceptions { }
namespace Brimeto.Types.Events { }
namespace Brimeto.Types.Logger { }
namespace Brimeto.Types.Xml { }
namespace Brimeto.Types.Encoding.XnpEncoding { }
namespace Brimeto.Types.Data { }
namespace Brimeto.Types.License { }
namespace Brimeto.Types.Devices.GenericDeviceDefinition { }
namespace Brimeto.Types.Devices.CameraS { }
