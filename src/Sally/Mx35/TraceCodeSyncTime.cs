/*
 * Sync-time trace codes in one consecutive block from 0x600 to 0x609.
 */
namespace Brimeto.Sally.Mx35
{

    internal enum TraceCodeSyncTime : uint
    {
        InvalidMode = 0x600,
        Init = 0x601,
        Mode = 0x602,
        UnexpectCaptureTrig = 0x603,
        FromSyncClockStatus = 0x604,
        RtcCom = 0x605,
        Verify = 0x606,
        PllLockLost = 0x607,
        Timeout = 0x608,
        PcsFpga = 0x609,
    }
}
