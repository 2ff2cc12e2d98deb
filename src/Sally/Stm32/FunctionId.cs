/*
 * Byte function identifiers numbered 1 to 9 by implicit increment from SetRuntimeDataEventRate;
 * for example, WriteFlash is 6.
 */
namespace Brimeto.Sally.Stm32
{

    internal enum FunctionId : byte
    {
        SetRuntimeDataEventRate = 1,
        Reset,
        DeleteActiveFlashAreaAndReset,
        StartFlashRw,
        ClearFlashSectors,
        WriteFlash,
        ReadFlash,
        StopFlashRw,
        GetRevision
    }
}
