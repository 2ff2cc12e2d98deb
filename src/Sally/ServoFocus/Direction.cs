/*
 * Uint direction codes 1 and 2; zero, the default, matches no member.
 */
namespace Brimeto.Sally.ServoFocus
{

    internal enum Direction : uint
    {
        Forward = 1,
        Backward = 2,
    }
}
