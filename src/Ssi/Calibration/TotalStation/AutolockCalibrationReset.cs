using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Resets the autolock (tracker) collimation error of the instrument to zero in one
    /// automatic step.
    /// </summary>
    public abstract class AutolockCalibrationReset : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.AutolockReset; }
        }

        /// <summary>
        /// The instrument resets the calibration.
        /// </summary>
        public ICalibrationStepAutomatic Step1ResetCalibration { get; protected set; }
    }
}
