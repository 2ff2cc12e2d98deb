using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// A step the instrument does by itself: the runner calls the step's action with the run's
    /// parameters. An exception of the action ends the run with the step in
    /// <see cref="CalibrationState.Aborted"/> (or <see cref="CalibrationState.PositionChangeNeeded"/>
    /// for an <see cref="InvalidCalibrationPositionException"/>) and is rethrown to the caller of
    /// the run.
    /// </summary>
    public class CalibrationStepAutomatic : CalibrationStep, ICalibrationStepAutomatic
    {
        private readonly Action<IEnumerable<ICalibrationParameter>> _execute;
        private volatile Action _cancelAction;

        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="automaticAction">What the step does (shown to the user).</param>
        /// <param name="execute">Does the step; receives the parameters of the run and blocks
        /// until the step is done.</param>
        public CalibrationStepAutomatic(AutomaticAction automaticAction, Action<IEnumerable<ICalibrationParameter>> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            AutomaticAction = automaticAction;
        }

        /// <inheritdoc />
        public AutomaticAction AutomaticAction { get; }

        /// <summary>
        /// Sets what cancelling the calibration does while this step runs (for example a stop
        /// request to the instrument, which makes the running action return). Without it a
        /// cancel takes effect when the action has returned.
        /// </summary>
        /// <param name="cancelAction">The action, or null for none.</param>
        public void SetCancelAction(Action cancelAction)
        {
            _cancelAction = cancelAction;
        }

        /// <summary>
        /// The action set by <see cref="SetCancelAction"/>, or null.
        /// </summary>
        internal Action CancelAction
        {
            get { return _cancelAction; }
        }

        /// <summary>
        /// Runs the step's action.
        /// </summary>
        internal void Execute(IEnumerable<ICalibrationParameter> parameters)
        {
            _execute(parameters);
        }
    }
}
