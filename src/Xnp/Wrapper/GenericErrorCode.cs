namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Error codes the wrapper puts into the GenericError it reports itself.
    /// </summary>
    internal enum GenericErrorCode : byte
    {
        NoneSpecified = 0,
        FailedToExecuteRequest = 1,
        /// <summary>
        /// No PIN or PUK to try: the code the instrument gives for a PIN/PUK lock
        /// (ProtocolErrorCode.InstrumentPinPukLocked), so that callers treat both alike.
        /// </summary>
        UserInputInvalid = (byte)Brimeto.Core.Error.ProtocolErrorCode.InstrumentPinPukLocked,
    }
}
