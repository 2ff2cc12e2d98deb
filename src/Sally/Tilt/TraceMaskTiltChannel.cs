/*
 * Two single-bit uint masks for tilt trace sources that combine with bitwise OR.
 */
namespace Brimeto.Sally.Tilt
{

    internal enum TraceMaskTiltChannel : uint
    {
        TiltError = 0x00000001,
        TiltEngine = 0x00000002,
    }
}
