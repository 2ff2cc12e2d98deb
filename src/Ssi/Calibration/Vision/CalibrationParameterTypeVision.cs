using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
    /// <summary>
    /// Calibration parameter types of imaging sensors.
    /// </summary>
    public static class CalibrationParameterTypeVision
    {
        /// <summary>
        /// The camera to calibrate; see <see cref="ICalibrationParameterCameraInformation"/>.
        /// </summary>
        public static readonly CalibrationParameterType CameraInformation = new CalibrationParameterType("Vision.CameraInformation");
    }
}
