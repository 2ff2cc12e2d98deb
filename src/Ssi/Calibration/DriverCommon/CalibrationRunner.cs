using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.ExceptionServices;
using System.Threading;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// Runs the steps of one calibration in order and reports every change of a step's state
    /// through the callback given to it (a calibration container passes its
    /// OnCalibrationStepChanged).
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    /// <item><description>An automatic step goes Running, then Completed; an exception of its
    /// action ends the run (step Aborted, or PositionChangeNeeded for an
    /// <see cref="InvalidCalibrationPositionException"/>) and is rethrown.</description></item>
    /// <item><description>A manual step goes WaitingForUser and waits for
    /// <see cref="CalibrationStepManual.Confirm"/>, then Completed.</description></item>
    /// <item><description>A result step goes Running while its results are computed, then
    /// ReadyToSave, and waits for <see cref="CalibrationStepResult.Confirm"/>; it stays
    /// ReadyToSave.</description></item>
    /// <item><description><see cref="Cancel"/> ends the run with the current step Cancelled
    /// (a running automatic step first gets its cancel action; an exception it then throws is
    /// the effect of the cancel and is not rethrown).</description></item>
    /// <item><description><see cref="CalibrationStep.InjectState"/> overrides a step's state;
    /// a run waiting on or running that step ends with the injected state unless it is
    /// Completed or ReadyToSave, and a run reaching an Aborted step ends there.</description></item>
    /// </list>
    /// <see cref="RunSteps"/> returns the state the run ended in: the state of the last step
    /// (Completed, or ReadyToSave when the last step is a result step) or the state that stopped
    /// it (Cancelled, Aborted, PositionChangeNeeded).
    /// </remarks>
    public class CalibrationRunner
    {
        private readonly Action<ICalibrationStep> _onStepChanged;
        private readonly CalibrationStep[] _steps;
        private readonly ReadOnlyCollection<ICalibrationStep> _publicSteps;
        private readonly object _sync = new object();
        private readonly ManualResetEventSlim _wakeUp = new ManualResetEventSlim(false);

        private bool _running;
        private bool _cancelRequested;
        private bool _confirmed;
        private CalibrationStep _currentStep;
        private CalibrationStep _awaitedStep;

        /// <summary>
        /// Creates a runner for the given steps.
        /// </summary>
        /// <param name="onStepChanged">Called with the step after each change of its state, on
        /// the thread of the run (or of <see cref="CalibrationStep.InjectState"/>); may be null.</param>
        /// <param name="steps">The steps in the order they run; each one created by
        /// <see cref="CalibrationStepAutomatic"/>, <see cref="CalibrationStepManual"/> or
        /// <see cref="CalibrationStepResult"/> and not given to another runner.</param>
        public CalibrationRunner(Action<ICalibrationStep> onStepChanged, params ICalibrationStep[] steps)
        {
            if (steps == null)
            {
                throw new ArgumentNullException(nameof(steps));
            }

            _onStepChanged = onStepChanged;
            _steps = new CalibrationStep[steps.Length];
            for (var i = 0; i < steps.Length; i++)
            {
                var step = steps[i] as CalibrationStep;
                if (step == null)
                {
                    throw new ArgumentException(string.Format("Step {0} is not a CalibrationStep.", i + 1), nameof(steps));
                }
                if (Array.IndexOf(_steps, step, 0, i) >= 0)
                {
                    throw new ArgumentException(string.Format("Step {0} is given twice.", i + 1), nameof(steps));
                }
                if (step.Runner != null)
                {
                    throw new ArgumentException(string.Format("Step {0} already belongs to another calibration.", i + 1), nameof(steps));
                }
                _steps[i] = step;
            }

            foreach (var step in _steps)
            {
                step.Runner = this;
            }
            _publicSteps = new ReadOnlyCollection<ICalibrationStep>(_steps);
        }

        /// <summary>
        /// The steps in the order they run.
        /// </summary>
        public IEnumerable<ICalibrationStep> Steps
        {
            get { return _publicSteps; }
        }

        /// <summary>
        /// Runs all steps in order with the given parameters and returns the state the run ended
        /// in. Blocks while manual and result steps wait for the user.
        /// </summary>
        /// <param name="parameters">The parameters of the run, handed to every step.</param>
        /// <exception cref="SensorBusyException">A run of these steps is already in progress.</exception>
        public CalibrationState RunSteps(params ICalibrationParameter[] parameters)
        {
            IEnumerable<ICalibrationParameter> runParameters = Array.AsReadOnly(parameters ?? new ICalibrationParameter[0]);

            lock (_sync)
            {
                if (_running)
                {
                    throw new SensorBusyException("The calibration is already running.");
                }
                _running = true;
                _cancelRequested = false;
                _confirmed = false;
                _currentStep = null;
                _awaitedStep = null;
                foreach (var step in _steps)
                {
                    step.Reset();
                }
            }

            try
            {
                var finalState = CalibrationState.Completed;
                foreach (var step in _steps)
                {
                    bool cancelled;
                    lock (_sync)
                    {
                        cancelled = _cancelRequested;
                        if (!cancelled && step.State == CalibrationState.Aborted)
                        {
                            return CalibrationState.Aborted;
                        }
                        _currentStep = step;
                    }
                    if (cancelled)
                    {
                        ChangeState(step, CalibrationState.Cancelled);
                        return CalibrationState.Cancelled;
                    }

                    finalState = RunStep(step, runParameters);
                    if (finalState != CalibrationState.Completed && finalState != CalibrationState.ReadyToSave)
                    {
                        return finalState;
                    }
                }
                return finalState;
            }
            finally
            {
                lock (_sync)
                {
                    _running = false;
                    _currentStep = null;
                    _awaitedStep = null;
                }
            }
        }

        /// <summary>
        /// Cancels the run in progress (see the remarks of the class). Does nothing when no run
        /// is in progress. An exception of the running step's cancel action is passed to the
        /// caller; the run is cancelled all the same.
        /// </summary>
        public void Cancel()
        {
            Action cancelAction = null;
            lock (_sync)
            {
                if (!_running || _cancelRequested)
                {
                    return;
                }
                _cancelRequested = true;
                _wakeUp.Set();

                var automatic = _currentStep as CalibrationStepAutomatic;
                if (automatic != null && automatic.State == CalibrationState.Running)
                {
                    cancelAction = automatic.CancelAction;
                }
            }

            cancelAction?.Invoke();
        }

        /// <summary>
        /// Lets the run go on from the given waiting step.
        /// </summary>
        internal void Confirm(CalibrationStep step)
        {
            lock (_sync)
            {
                if (!_running || !ReferenceEquals(_awaitedStep, step))
                {
                    throw new InvalidOperationException("The step is not waiting for confirmation.");
                }
                _confirmed = true;
                _wakeUp.Set();
            }
        }

        /// <summary>
        /// Sets a step's state from outside the run and reports it.
        /// </summary>
        internal void InjectState(CalibrationStep step, CalibrationState state)
        {
            lock (_sync)
            {
                step.SetState(state);
                if (ReferenceEquals(_awaitedStep, step))
                {
                    _wakeUp.Set();
                }
            }
            Notify(step);
        }

        private CalibrationState RunStep(CalibrationStep step, IEnumerable<ICalibrationParameter> parameters)
        {
            var automatic = step as CalibrationStepAutomatic;
            if (automatic != null)
            {
                ChangeState(step, CalibrationState.Running);
                Exception error = null;
                try
                {
                    automatic.Execute(parameters);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                return EndRunningStep(step, error, CalibrationState.Completed);
            }

            var manual = step as CalibrationStepManual;
            if (manual != null)
            {
                return WaitForUser(step, CalibrationState.WaitingForUser, CalibrationState.Completed);
            }

            var result = (CalibrationStepResult)step;
            ChangeState(step, CalibrationState.Running);
            ICalibrationResult[] results = null;
            Exception resultError = null;
            try
            {
                results = result.Compute(parameters);
            }
            catch (Exception ex)
            {
                resultError = ex;
            }

            bool interrupted;
            lock (_sync)
            {
                interrupted = _cancelRequested || step.State != CalibrationState.Running;
            }
            if (resultError != null || interrupted)
            {
                return EndRunningStep(step, resultError, CalibrationState.ReadyToSave);
            }

            result.SetResults(results);
            return WaitForUser(step, CalibrationState.ReadyToSave, CalibrationState.ReadyToSave);
        }

        /// <summary>
        /// Decides how a step that was Running ends: cancelled, in an injected state, failed
        /// (the error is rethrown) or in its success state.
        /// </summary>
        private CalibrationState EndRunningStep(CalibrationStep step, Exception error, CalibrationState successState)
        {
            CalibrationState outcome;
            lock (_sync)
            {
                if (_cancelRequested)
                {
                    outcome = CalibrationState.Cancelled;
                }
                else if (step.State != CalibrationState.Running)
                {
                    outcome = step.State;
                }
                else if (error != null)
                {
                    outcome = error is InvalidCalibrationPositionException ? CalibrationState.PositionChangeNeeded : CalibrationState.Aborted;
                }
                else
                {
                    outcome = successState;
                }
            }

            if (step.State != outcome)
            {
                ChangeState(step, outcome);
            }

            if (error != null && outcome != CalibrationState.Cancelled)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return outcome;
        }

        /// <summary>
        /// Puts the step into its waiting state, reports it and waits until it is confirmed,
        /// the run is cancelled or the step's state is injected.
        /// </summary>
        private CalibrationState WaitForUser(CalibrationStep step, CalibrationState waitingState, CalibrationState confirmedState)
        {
            lock (_sync)
            {
                _confirmed = false;
                _awaitedStep = step;
                step.SetState(waitingState);
            }
            // The handler may confirm or cancel at once; the flags below see it.
            Notify(step);

            CalibrationState outcome;
            while (true)
            {
                lock (_sync)
                {
                    if (_cancelRequested)
                    {
                        outcome = CalibrationState.Cancelled;
                        break;
                    }
                    if (step.State != waitingState)
                    {
                        // Injected from outside and already reported.
                        _awaitedStep = null;
                        return step.State;
                    }
                    if (_confirmed)
                    {
                        outcome = confirmedState;
                        break;
                    }
                    _wakeUp.Reset();
                }
                _wakeUp.Wait();
            }

            lock (_sync)
            {
                _awaitedStep = null;
            }
            if (step.State != outcome)
            {
                ChangeState(step, outcome);
            }
            return outcome;
        }

        private void ChangeState(CalibrationStep step, CalibrationState state)
        {
            lock (_sync)
            {
                step.SetState(state);
            }
            Notify(step);
        }

        private void Notify(CalibrationStep step)
        {
            _onStepChanged?.Invoke(step);
        }
    }
}
