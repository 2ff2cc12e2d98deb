namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Error codes the wrapper puts into the GenericError it reports itself.
    /// </summary>
    internal enum GenericErrorCode : byte
    {
        NoneSpecified = 0,
        FailedToExecuteRequest = 1,
        UserInputInvalid = 28,
    }
}
