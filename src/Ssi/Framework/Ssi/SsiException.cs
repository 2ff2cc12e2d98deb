using System;

namespace Brimeto.Ssi
{
    /// <summary>
    /// Base of every exception the SSI API throws. Carries an optional numeric error code from the
    /// instrument (0 when there is none).
    /// </summary>
    public class SsiException : Exception
    {
        public SsiException(string message)
            : this(message, 0, null)
        {
        }

        public SsiException(string message, int errorCode)
            : this(message, errorCode, null)
        {
        }

        public SsiException(string message, Exception innerException)
            : this(message, 0, innerException)
        {
        }

        public SsiException(string message, int errorCode, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Error code reported by the instrument or the driver; 0 when no code applies.
        /// </summary>
        public int ErrorCode { get; }
    }

    /// <summary>
    /// An operation was canceled, by the caller or by the instrument. It derives from
    /// SsiException so that the driver can return it wherever an SsiException is expected.
    /// </summary>
    public class OperationCanceledException : SsiException
    {
        public OperationCanceledException(string message)
            : base(message)
        {
        }
    }
}
