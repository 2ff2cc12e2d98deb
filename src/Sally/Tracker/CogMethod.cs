/*
 * Uint methods 1 to 4, where each Dbg variant is one above its base method.
 */
namespace Brimeto.Sally.Tracker
{

    internal enum CogMethod : uint
    {
        Plain = 1,
        PlainDbg = 2,
        Weighted = 3,
        WeightedDbg = 4,
    }
}
