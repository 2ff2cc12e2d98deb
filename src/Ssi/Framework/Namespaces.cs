// Namespaces that the driver's using directives import and that hold no type of their own.
// Deliberately NOT declared: Brimeto.Core.Types (it would capture the partially qualified
// [Types.Request] / [Types.Response] / [Types.Data] attributes of the Brimeto.Core.* message
// classes).

namespace Brimeto.Ssi.Common
{
}

namespace Brimeto.Ssi.DriverCommon.Core
{
}

namespace Brimeto.Ssi.DriverCommon.Core.Windows
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner.Points
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Corrections
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Types
{
}

namespace Brimeto.Ssi.Interfaces.Sensor
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Request
{
}

namespace Brimeto.Ssi.Service
{
}

namespace Brimeto.Ssi.Utilities
{
}

namespace Brimeto.Sally.SensorCall
{
}

namespace Brimeto.Driver.Common.Intf
{
}

namespace Brimeto.Core.BusinessLogic
{
}

namespace Brimeto.Contracts.Common
{
}

namespace Brimeto.Ssi.Driver.XNPCommon.Communication
{
}
