/*
 * Single-bit uint masks 0x1 to 0x10 for five tracker trace sources that combine with bitwise OR.
 */
namespace Brimeto.Sally.Tracker
{

    internal enum TrackerTraceBits : uint
    {
        Tracker = 0x00000001,
        TargetProcessor = 0x00000002,
        FrameProcessor = 0x00000004,
        RxTx = 0x00000008,
        ReflexDetector = 0x00000010,
    }
}
