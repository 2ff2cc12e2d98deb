using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Laser focus offset calibration: the laser focus offset is measured on a target in both
    /// faces, shown, and written to the instrument once accepted.
    /// </summary>
    public abstract class LaserFocusCalibration : CalibrationContainer
    {
        /// <inheritdoc />
        public override CalibrationType Type
        {
            get { return CalibrationType.LaserFocus; }
        }

        /// <summary>
        /// The user centres the target in face 1 and adjusts the focus.
        /// </summary>
        public ICalibrationStepManual Step1AdjustFocus { get; protected set; }

        /// <summary>
        /// The instrument measures the offset in face 1.
        /// </summary>
        public ICalibrationStepAutomatic Step2MeasureOnFace1 { get; protected set; }

        /// <summary>
        /// The instrument changes to face 2.
        /// </summary>
        public ICalibrationStepAutomatic Step3ChangeFace { get; protected set; }

        /// <summary>
        /// The user centres the target in face 2 and adjusts the focus.
        /// </summary>
        public ICalibrationStepManual Step4AdjustFocus { get; protected set; }

        /// <summary>
        /// The instrument measures the offset in face 2.
        /// </summary>
        public ICalibrationStepAutomatic Step5MeasureOnFace2 { get; protected set; }

        /// <summary>
        /// The offsets of both faces, to be accepted before they are applied.
        /// </summary>
        public ICalibrationStepResult Step6Result { get; protected set; }

        /// <summary>
        /// The offsets are written to the instrument.
        /// </summary>
        public ICalibrationStepAutomatic Step7ApplyResults { get; protected set; }
    }
}
