namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// State of a calibration step, and the final state of a calibration run (the state of the
    /// step the run ended on).
    /// </summary>
    /// <remarks>
    /// <see cref="Cancelled"/>, <see cref="Canceled"/>, <see cref="Cancel"/> and
    /// <see cref="Halted"/> are one value under the spellings drivers use.
    /// </remarks>
    public enum CalibrationState
    {
        /// <summary>The step has not run in the current run.</summary>
        Idle = 0,

        /// <summary>The step's automatic action or result computation is running.</summary>
        Running = 1,

        /// <summary>A manual step waits for the user to do its action and confirm it.</summary>
        WaitingForUser = 2,

        /// <summary>A result step has computed its results; they wait to be confirmed, or have
        /// been confirmed and are ready to be saved.</summary>
        ReadyToSave = 3,

        /// <summary>The step has finished.</summary>
        Completed = 4,

        /// <summary>The step found the instrument or target in an unsuitable position
        /// (<see cref="InvalidCalibrationPositionException"/>); the run stopped.</summary>
        PositionChangeNeeded = 5,

        /// <summary>The step failed or was aborted by the driver (for example after a lost
        /// link); the run stopped.</summary>
        Aborted = 6,

        /// <summary>The user cancelled the run while this step was current.</summary>
        Cancelled = 7,

        /// <summary>Same as <see cref="Cancelled"/>.</summary>
        Canceled = Cancelled,

        /// <summary>Same as <see cref="Cancelled"/>.</summary>
        Cancel = Cancelled,

        /// <summary>Same as <see cref="Cancelled"/>.</summary>
        Halted = Cancelled,
    }
}
