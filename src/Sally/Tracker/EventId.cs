/*
 * Byte event identifiers holding only LaserError at 1.
 */
namespace Brimeto.Sally.Tracker
{

    internal enum EventId : byte
    {
        LaserError = 1,
    }
}
