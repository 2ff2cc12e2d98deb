/*
 * Contract exposing a message's kind and its byte function identifier.
 */
namespace Brimeto.Types
{
    internal interface ICalrivoTypeFIMessage
    {
        CalrivoFIMessageType MessageType { get; }

        byte Func_Id { get; }
    }
}
