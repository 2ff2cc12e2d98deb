/*
 * Byte event identifiers with a single member, RuntimeDataEvent, at 1.
 */
namespace Brimeto.Sally.Stm32
{

    internal enum EventId : byte
    {
        RuntimeDataEvent = 1,
    }
}
