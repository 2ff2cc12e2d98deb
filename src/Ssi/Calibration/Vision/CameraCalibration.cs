using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
    /// <summary>
    /// Guided camera collimation calibration: the user aims the camera at the same target in
    /// both faces, the instrument measures each time; the collimation error of the camera chosen
    /// by the CameraInformation parameter is shown and applied once accepted.
    /// </summary>
    public abstract class CameraCalibration : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.Camera; }
        }

        /// <summary>
        /// The user aims the camera cross-hair at the target in face 1.
        /// </summary>
        public ICalibrationStepManual Step1AimToTarget { get; protected set; }

        /// <summary>
        /// The instrument measures in face 1.
        /// </summary>
        public ICalibrationStepAutomatic Step2MeasureOnFace1 { get; protected set; }

        /// <summary>
        /// The instrument changes to face 2.
        /// </summary>
        public ICalibrationStepAutomatic Step3ChangeFace { get; protected set; }

        /// <summary>
        /// The user aims the camera cross-hair at the same target in face 2.
        /// </summary>
        public ICalibrationStepManual Step4AimToTarget { get; protected set; }

        /// <summary>
        /// The instrument measures in face 2.
        /// </summary>
        public ICalibrationStepAutomatic Step5MeasureOnFace2 { get; protected set; }

        /// <summary>
        /// The collimation error, to be accepted before it is applied.
        /// </summary>
        public ICalibrationStepResult Step6Result { get; protected set; }

        /// <summary>
        /// The collimation error is written to the camera.
        /// </summary>
        public ICalibrationStepAutomatic Step7ApplyResults { get; protected set; }
    }
}
