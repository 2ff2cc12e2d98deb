namespace Brimeto.Ssi
{
    /// <summary>
    /// Establishing or using the communication link failed.
    /// </summary>
    public class ConnectionException : SsiException
    {
        public ConnectionException(string message)
            : base(message)
        {
        }

        public ConnectionException(string message, int errorCode)
            : base(message, errorCode)
        {
        }
    }

    /// <summary>
    /// The instrument refused access: a PIN or PUK is required or was wrong. The flags tell which.
    /// </summary>
    public class AuthorizationException : ConnectionException
    {
        /// <summary>
        /// Number of tries left is unknown.
        /// </summary>
        public const int TriesLeftUnknown = -1;

        public AuthorizationException(string message, int errorCode, bool pinRequired, bool pinInvalid, bool pukRequired, bool pukInvalid)
            : this(message, errorCode, TriesLeftUnknown, pinRequired, pinInvalid, pukRequired, pukInvalid)
        {
        }

        public AuthorizationException(string message, int errorCode, int triesLeft, bool pinRequired, bool pinInvalid, bool pukRequired, bool pukInvalid)
            : base(message, errorCode)
        {
            TriesLeft = triesLeft;
            PinRequired = pinRequired;
            PinInvalid = pinInvalid;
            PukRequired = pukRequired;
            PukInvalid = pukInvalid;
        }

        /// <summary>
        /// Tries left before the instrument locks further (TriesLeftUnknown when not reported).
        /// </summary>
        public int TriesLeft { get; }

        /// <summary>
        /// The instrument is PIN locked; a PIN must be given.
        /// </summary>
        public bool PinRequired { get; }

        /// <summary>
        /// A PIN was given but the instrument did not accept it.
        /// </summary>
        public bool PinInvalid { get; }

        /// <summary>
        /// The instrument is PUK locked; a PUK must be given.
        /// </summary>
        public bool PukRequired { get; }

        /// <summary>
        /// A PUK was given but the instrument did not accept it.
        /// </summary>
        public bool PukInvalid { get; }
    }
}
