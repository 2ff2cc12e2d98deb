// Namespaces that the driver's using directives import. Most are filled by the SSI API types of
// their area; declaring them here as well is harmless (a namespace may be declared in many files)
// and keeps every using directive valid even where an area places no type.
// Deliberately NOT declared: Brimeto.Core.Types (it would capture the partially qualified
// [Types.Request] / [Types.Response] / [Types.Data] attributes of the Brimeto.Core.* message
// classes) and Brimeto.Ssi.Core (declared by the type placed there).

namespace Brimeto.Ssi.Common
{
}

namespace Brimeto.Ssi.Connection
{
}

namespace Brimeto.Ssi.DriverCommon
{
}

namespace Brimeto.Ssi.DriverCommon.Connection
{
}

namespace Brimeto.Ssi.DriverCommon.Core
{
}

namespace Brimeto.Ssi.DriverCommon.Core.Windows
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Authentication
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Corrections
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Files
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.HaLowConfiguration
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.InstrumentAccuracies
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Joystick
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Power
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner.Points
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.ServiceInfo
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Servo
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.StartupConfiguration
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.StatusLight
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Corrections
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.InstrumentErrors
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.RadioConfigurationTS
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Search
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.ServoFocusAdvanced
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.TargetAiming
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Targets
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Types
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Calibration
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Camera
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Focus
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Video
{
}

namespace Brimeto.Ssi.DriverCommon.Interfaces.WifiConfiguration
{
}

namespace Brimeto.Ssi.Interfaces
{
}

namespace Brimeto.Ssi.Interfaces.Authentication
{
}

namespace Brimeto.Ssi.Interfaces.Calibration
{
}

namespace Brimeto.Ssi.Interfaces.Corrections
{
}

namespace Brimeto.Ssi.Interfaces.Files
{
}

namespace Brimeto.Ssi.Interfaces.HaLowConfiguration
{
}

namespace Brimeto.Ssi.Interfaces.InstrumentAccuracies
{
}

namespace Brimeto.Ssi.Interfaces.Joystick
{
}

namespace Brimeto.Ssi.Interfaces.Power
{
}

namespace Brimeto.Ssi.Interfaces.Scanner
{
}

namespace Brimeto.Ssi.Interfaces.Scanner.Points
{
}

namespace Brimeto.Ssi.Interfaces.Sensor
{
}

namespace Brimeto.Ssi.Interfaces.SensorProperties
{
}

namespace Brimeto.Ssi.Interfaces.ServiceInfo
{
}

namespace Brimeto.Ssi.Interfaces.Servo
{
}

namespace Brimeto.Ssi.Interfaces.StartupConfiguration
{
}

namespace Brimeto.Ssi.Interfaces.StatusLight
{
}

namespace Brimeto.Ssi.Interfaces.Tilt
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Corrections
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Observations
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Search
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.ServoFocusAdvanced
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.TargetAiming
{
}

namespace Brimeto.Ssi.Interfaces.TotalStation.Targets
{
}

namespace Brimeto.Ssi.Interfaces.Utilities.Frame
{
}

namespace Brimeto.Ssi.Interfaces.Utilities.Point
{
}

namespace Brimeto.Ssi.Interfaces.Utilities.Time
{
}

namespace Brimeto.Ssi.Interfaces.Utilities.Types
{
}

namespace Brimeto.Ssi.Interfaces.Vision
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
}

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Focus
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Image
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Property
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Request
{
}

namespace Brimeto.Ssi.Interfaces.Vision.Video
{
}

namespace Brimeto.Ssi.Interfaces.WifiConfiguration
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

namespace Brimeto.Ssi.Interfaces.TotalStation.Measurements
{
}

namespace Brimeto.Ssi.Driver.XNPCommon.Communication
{
}
