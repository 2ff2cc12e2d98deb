/*
 * Parse outcomes; the default zero is Unknown, distinct from Complete, Partial and Failed.
 */
namespace Brimeto.Types
{
    internal enum ParsedStatus
    {
        Unknown = 0,
        Complete = 1,
        Partial = 2,
        Failed = 3,
    }
}
