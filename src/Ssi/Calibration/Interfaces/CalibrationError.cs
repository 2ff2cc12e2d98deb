namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// Error codes of <see cref="CalibrationException"/> (its SsiException.ErrorCode).
    /// </summary>
    public enum CalibrationError
    {
        /// <summary>No particular cause.</summary>
        None = 0,

        /// <summary>The calibration could not be carried out (video not running, measurements
        /// not on both faces …).</summary>
        ErrorDuringExecution = 1,

        /// <summary>The two faces were measured to different targets.</summary>
        UseOfNondesignatedTarget = 2,

        /// <summary>The instrument or target is in an unsuitable position
        /// (<see cref="InvalidCalibrationPositionException"/>).</summary>
        InvalidPosition = 3,
    }
}
