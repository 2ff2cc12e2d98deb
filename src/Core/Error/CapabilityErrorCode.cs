namespace Brimeto.Core.Error
{
    /// <summary>
    /// Error codes of a capability error; the error string and the root causes say more.
    /// </summary>
    internal enum CapabilityErrorCode : byte
    {
        None = 0x00,
    }
}
