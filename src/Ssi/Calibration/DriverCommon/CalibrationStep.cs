using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// Base of the calibration steps a <see cref="CalibrationRunner"/> runs
    /// (<see cref="CalibrationStepAutomatic"/>, <see cref="CalibrationStepManual"/>,
    /// <see cref="CalibrationStepResult"/>). A step belongs to the one runner it was given to.
    /// </summary>
    public abstract class CalibrationStep : ICalibrationStep
    {
        private volatile CalibrationState _state = CalibrationState.Idle;

        /// <inheritdoc />
        public CalibrationState State
        {
            get { return _state; }
        }

        /// <summary>
        /// The runner that runs this step; set when the runner is created.
        /// </summary>
        internal CalibrationRunner Runner { get; set; }

        /// <summary>
        /// Forces the step into the given state, for example <see cref="CalibrationState.Aborted"/>
        /// when the driver finds after a lost link that the instrument no longer runs the
        /// calibration. The change is reported like any other; a run waiting on this step stops
        /// waiting, and a run that has not reached it yet ends there when the state is
        /// <see cref="CalibrationState.Aborted"/>.
        /// </summary>
        /// <param name="state">The new state.</param>
        public void InjectState(CalibrationState state)
        {
            var runner = Runner;
            if (runner != null)
            {
                runner.InjectState(this, state);
            }
            else
            {
                _state = state;
            }
        }

        /// <summary>
        /// Sets the state without reporting it; the runner reports.
        /// </summary>
        internal void SetState(CalibrationState state)
        {
            _state = state;
        }

        /// <summary>
        /// Prepares the step for a new run.
        /// </summary>
        internal virtual void Reset()
        {
            _state = CalibrationState.Idle;
        }
    }
}
