using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Autolock (tracker) collimation calibration: with the target locked, the instrument
    /// measures the collimation error of the tracker, shows it and saves it once accepted.
    /// </summary>
    public abstract class AutolockCalibrationAutomatic : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.AutolockAutomatic; }
        }

        /// <summary>
        /// The instrument is aimed (locked) at the target.
        /// </summary>
        public ICalibrationStepAutomatic Step1AimToTarget { get; protected set; }

        /// <summary>
        /// The instrument measures the tracker collimation error.
        /// </summary>
        public ICalibrationStepAutomatic Step2AutolockCalibration { get; protected set; }

        /// <summary>
        /// The measured collimation error, to be accepted before it is saved.
        /// </summary>
        public ICalibrationStepResult Step3Results { get; protected set; }
    }
}
