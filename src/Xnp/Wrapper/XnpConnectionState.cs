namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// State of a client's link to the instrument.
    /// </summary>
    internal enum XnpConnectionState
    {
        NotDefined,
        Disconnected,
        LinkDown,
        Connected,
    }
}
