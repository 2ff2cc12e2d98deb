using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Tilt compensator calibration: the instrument measures its tilt offset in one automatic
    /// step.
    /// </summary>
    public abstract class CompensatorCalibration : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.Compensator; }
        }

        /// <summary>
        /// The instrument calibrates its tilt offset.
        /// </summary>
        public ICalibrationStepAutomatic Step1Calibrate { get; protected set; }
    }
}
