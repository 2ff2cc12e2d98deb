using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
    /// <summary>
    /// Camera collimation calibration run by the instrument: the user aims at a target, the
    /// instrument finds the measurement points in both faces by itself; the collimation error of
    /// the camera chosen by the CameraInformation parameter is shown and applied once accepted.
    /// </summary>
    public abstract class CameraCalibrationAutomatic : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.CameraAutomatic; }
        }

        /// <summary>
        /// The user aims at a target far enough away (see the SlopeDistance requirement).
        /// </summary>
        public ICalibrationStepManual Step1AimToTarget { get; protected set; }

        /// <summary>
        /// The instrument measures the calibration points in both faces.
        /// </summary>
        public ICalibrationStepAutomatic Step2Measure { get; protected set; }

        /// <summary>
        /// The collimation error, to be accepted before it is applied.
        /// </summary>
        public ICalibrationStepResult Step3Result { get; protected set; }

        /// <summary>
        /// The collimation error is written to the camera.
        /// </summary>
        public ICalibrationStepAutomatic Step4ApplyResults { get; protected set; }
    }
}
