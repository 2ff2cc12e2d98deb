/*
 * Byte event identifiers holding only DataOutput at 1.
 */
namespace Brimeto.Sally.Tilt
{
    internal enum EventId : byte
    {
        DataOutput = 1,
    }
}
