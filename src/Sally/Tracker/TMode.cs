/*
 * Uint mode set with a single member, Normal, at zero.
 */
namespace Brimeto.Sally.Tracker
{

    internal enum TMode : uint
    {
        Normal = 0,
    }
}
