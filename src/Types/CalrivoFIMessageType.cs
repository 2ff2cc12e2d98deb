/*
 * Message kind codes where zero, Unknown, is the default, followed by Request, Response, Event and
 * ValueType as 1 to 4.
 */
namespace Brimeto.Types
{
    internal enum CalrivoFIMessageType
    {
        Unknown = 0,
        Request = 1,
        Response = 2,
        Event = 3,
        ValueType = 4,
    }
}
