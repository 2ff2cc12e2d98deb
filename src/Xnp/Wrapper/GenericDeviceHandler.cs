namespace Brimeto.Xnp.Wrapper
{
    using Brimeto.Core.XnpProtocol;

    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Types.Devices.GenericDeviceDefinition;
    using Brimeto.Types.License;

    /// <summary>
    /// Base class for a XNP device handler, with suport for generic commands.
    /// </summary>
    internal class GenericDeviceHandler : DeviceHandlerBase
    {
    }
}
