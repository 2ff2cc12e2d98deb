namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// A calibration could not be carried out. SsiException.ErrorCode holds a
    /// <see cref="CalibrationError"/> value (or a driver's own code).
    /// </summary>
    public class CalibrationException : SsiException
    {
        /// <summary>
        /// Causes of a calibration failure; the values equal those of <see cref="CalibrationError"/>.
        /// The code is available as the inherited integer SsiException.ErrorCode.
        /// </summary>
        public new enum ErrorCode
        {
            /// <summary>No particular cause.</summary>
            None = CalibrationError.None,

            /// <summary>The calibration could not be carried out.</summary>
            ErrorDuringExecution = CalibrationError.ErrorDuringExecution,

            /// <summary>The two faces were measured to different targets.</summary>
            UseOfNondesignatedTarget = CalibrationError.UseOfNondesignatedTarget,

            /// <summary>The instrument or target is in an unsuitable position.</summary>
            InvalidPosition = CalibrationError.InvalidPosition,
        }

        /// <summary>
        /// The error code as <see cref="Calibration.CalibrationError"/> (the nested type
        /// <see cref="ErrorCode"/> hides the inherited integer property of the same name on
        /// expressions of this type; this property reads it).
        /// </summary>
        public CalibrationError CalibrationError
        {
            get { return (CalibrationError)base.ErrorCode; }
        }

        /// <summary>
        /// Creates the exception with error code <see cref="CalibrationError.ErrorDuringExecution"/>.
        /// </summary>
        public CalibrationException(string message)
            : base(message, (int)CalibrationError.ErrorDuringExecution)
        {
        }

        /// <summary>
        /// Creates the exception with the given error code.
        /// </summary>
        public CalibrationException(string message, int errorCode)
            : base(message, errorCode)
        {
        }

        /// <summary>
        /// Creates the exception with the given cause.
        /// </summary>
        public CalibrationException(string message, ErrorCode errorCode)
            : base(message, (int)errorCode)
        {
        }
    }
}
