using System;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// Data of <see cref="ICalibration.CalibrationStepChanged"/>: the step whose state changed and
    /// the state it changed to.
    /// </summary>
    public class CalibrationStepChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="calibrationType">The calibration the step belongs to.</param>
        /// <param name="step">The step whose state changed.</param>
        /// <param name="state">The new state of the step.</param>
        public CalibrationStepChangedEventArgs(CalibrationType calibrationType, ICalibrationStep step, CalibrationState state)
        {
            CalibrationType = calibrationType;
            Step = step ?? throw new ArgumentNullException(nameof(step));
            State = state;
        }

        /// <summary>
        /// The calibration the step belongs to.
        /// </summary>
        public CalibrationType CalibrationType { get; }

        /// <summary>
        /// The step whose state changed.
        /// </summary>
        public ICalibrationStep Step { get; }

        /// <summary>
        /// The state the step changed to (the step may have moved on by the time the handler
        /// reads <see cref="ICalibrationStep.State"/>).
        /// </summary>
        public CalibrationState State { get; }
    }
}
