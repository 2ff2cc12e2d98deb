namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// State of the scanner.
    /// </summary>
    /// <remarks>
    /// <see cref="Paused"/>, <see cref="Pausing"/> and <see cref="Suspended"/> are one value: a
    /// suspended scan that <see cref="ISsiScanner.ResumeScan"/> can continue.
    /// </remarks>
    public enum ScanState
    {
        /// <summary>No scan; a scan may be started.</summary>
        Idle = 0,

        /// <summary>A scan is being started.</summary>
        Starting = 1,

        /// <summary>A scan runs.</summary>
        Scanning = 2,

        /// <summary>The scan is suspended and can be resumed.</summary>
        Paused = 3,

        /// <summary>Same as <see cref="Paused"/>.</summary>
        Pausing = Paused,

        /// <summary>Same as <see cref="Paused"/>.</summary>
        Suspended = Paused,

        /// <summary>A suspended scan is being resumed.</summary>
        Resuming = 4,

        /// <summary>The scan was stopped before it completed; a new scan may be started.</summary>
        Stopped = 5,
    }
}
