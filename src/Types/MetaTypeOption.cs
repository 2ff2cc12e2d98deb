namespace Brimeto.Types
{
    /// <summary>
    /// Mirrors the first members of CalrivoFIMessageType, which adds ValueType.
    /// </summary>
    internal enum MetaTypeOption
    {
        None = 0,
        Request = 1,
        Response = 2,
        Event = 3,
    }
}
