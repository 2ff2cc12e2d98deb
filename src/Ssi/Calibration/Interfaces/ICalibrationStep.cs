using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// One step of a calibration. The steps of a calibration run in the order of its Steps list;
    /// each change of a step's <see cref="State"/> is reported by the calibration's
    /// CalibrationStepChanged event.
    /// </summary>
    public interface ICalibrationStep
    {
        /// <summary>
        /// State of the step in the current (or last) run.
        /// </summary>
        CalibrationState State { get; }
    }

    /// <summary>
    /// A step the instrument does by itself (measure, change face, save …).
    /// </summary>
    public interface ICalibrationStepAutomatic : ICalibrationStep
    {
        /// <summary>
        /// What the step does.
        /// </summary>
        AutomaticAction AutomaticAction { get; }
    }

    /// <summary>
    /// A step the user does. The run waits in <see cref="CalibrationState.WaitingForUser"/>
    /// until <see cref="Confirm"/> is called (or the calibration is cancelled).
    /// </summary>
    public interface ICalibrationStepManual : ICalibrationStep
    {
        /// <summary>
        /// What the user must do.
        /// </summary>
        ManualAction ManualAction { get; }

        /// <summary>
        /// Tells the waiting run that the user has done the action; the run goes on with the next
        /// step. May be called from the CalibrationStepChanged handler.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">The step is not waiting for the
        /// user.</exception>
        void Confirm();
    }

    /// <summary>
    /// A step that computes the results of the calibration. The run waits in
    /// <see cref="CalibrationState.ReadyToSave"/> until the results are accepted with
    /// <see cref="Confirm"/>; cancelling the calibration instead discards them.
    /// </summary>
    public interface ICalibrationStepResult : ICalibrationStep
    {
        /// <summary>
        /// The results computed in the current (or last) run; empty before they are computed.
        /// </summary>
        IEnumerable<ICalibrationResult> Results { get; }

        /// <summary>
        /// Accepts the results; the run goes on with the next step (which usually saves them).
        /// May be called from the CalibrationStepChanged handler.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">The step is not waiting for its
        /// results to be accepted.</exception>
        void Confirm();
    }
}
