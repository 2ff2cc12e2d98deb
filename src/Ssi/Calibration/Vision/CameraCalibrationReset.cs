using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
    /// <summary>
    /// Resets the collimation calibration of the camera chosen by the CameraInformation parameter
    /// in one automatic step.
    /// </summary>
    public abstract class CameraCalibrationReset : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.CameraReset; }
        }

        /// <summary>
        /// The camera's calibration is reset.
        /// </summary>
        public ICalibrationStepAutomatic Step1ResetCalibration { get; protected set; }
    }
}
