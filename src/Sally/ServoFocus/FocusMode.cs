/*
 * Uint focus modes 1 and 2; zero, the default, matches no member.
 */
namespace Brimeto.Sally.ServoFocus
{

    internal enum FocusMode : uint
    {
        Manual = 1,
        Auto = 2,
    }
}
