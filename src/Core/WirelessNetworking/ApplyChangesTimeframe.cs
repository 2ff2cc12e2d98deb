/*
 * Timeframe for applying wireless networking changes: at once (0), or when the current connection
 * closes (1).
 */
namespace Brimeto.Core.WirelessNetworking
{
    internal enum ApplyChangesTimeframe : uint
    {
        Immediate = 0x00000000,
        CurrentConnectionClose = 0x00000001,
    }
}
