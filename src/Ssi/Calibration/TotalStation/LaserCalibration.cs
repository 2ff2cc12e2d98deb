using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Laser pointer collimation calibration: the same target is aimed at and measured in both
    /// faces; the collimation error is shown and applied once accepted.
    /// </summary>
    public abstract class LaserCalibration : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.Laser; }
        }

        /// <summary>
        /// The user aims the laser pointer at the target in face 1.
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
        /// The user aims the laser pointer at the same target in face 2.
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
        /// The collimation error is applied.
        /// </summary>
        public ICalibrationStepAutomatic Step7ApplyResults { get; protected set; }
    }
}
