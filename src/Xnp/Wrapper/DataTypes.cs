namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Data type ids of the records in a client trace; a text line is a TStringA.
    /// </summary>
    internal enum DataTypes : ushort
    {
        Trace_StringATraceMessage = 0x0001,
    }
}
