using System.IO;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Delivered in place of a device event whose header reports an error or whose payload could
    /// not be parsed: the header it came with and the error.
    /// </summary>
    internal class ErrorEvent : DeviceEvent
    {
        public ErrorEvent(FiHeader header) : this(header, new GenericError())
        {
        }

        public ErrorEvent(FiHeader header, GenericError errorInfo)
        {
            EventFiHeader = header;
            ErrorInfo = errorInfo;
        }

        public GenericError ErrorInfo { get; set; }

        public override byte Func_Id
        {
            get { return EventFiHeader.MessageId; }
        }

        public override string Func_Name
        {
            get { return "ErrorEvent"; }
        }

        public override byte Func_InterfaceId
        {
            get { return EventFiHeader.InterfaceId; }
        }

        public override bool IsInternal
        {
            get { return true; }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            ErrorInfo.ToBinaryStream(writer);
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            var errorInfo = new GenericError();
            errorInfo.ParseBinaryStream(reader, count);
            ErrorInfo = errorInfo;
            Parsed = errorInfo.Parsed;
        }
    }
}
