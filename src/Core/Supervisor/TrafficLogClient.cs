/*
 * Logs one message sent from a client to a device. Each entry carries full records of both ends,
 * the XNP and FI protocol headers and the message body as a blob. Serialization nests:
 * ToBinaryStream asks each part to write itself, so the stream holds the ClientInfo layout, then
 * the DeviceInfo layout, then the two headers and the blob. ParseBinaryStream unpacks the same
 * parts in the same order. Equality checks the five parts with their own Equals, so two entries
 * match only when every nested field matches.
 */
using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Data]
    class TrafficLogClient : DeviceValueType
    {
        private ClientInfo from;
        private DeviceInfo to;
        private XnpProtocol.XnpHeader xnpHead;
        private XnpProtocol.FiHeader fiHead;
        private TBlob message;
        /// <summary>
        /// Type_Id returns this value to tell this log kind apart from the device-to-client one.
        /// </summary>
        public const UInt16 TypeId = 21633;
        /// <summary>
        /// Builds empty nested records and headers, so an unpopulated entry can still be compared
        /// and serialized.
        /// </summary>
        public TrafficLogClient()
		{
            From = new ClientInfo();
            To = new DeviceInfo();
            XnpHead = new XnpProtocol.XnpHeader();
            FiHead = new XnpProtocol.FiHeader();
            Message = new TBlob();
		}
        /// <summary>
        /// The parts are stored as passed, and nothing is checked for null.
        /// </summary>
        public TrafficLogClient(ClientInfo from, DeviceInfo to, XnpProtocol.XnpHeader xnpHead, XnpProtocol.FiHeader fiHead, TBlob message )
		{
            From = from;
            To = to;
            XnpHead = xnpHead;
            FiHead = fiHead;
            Message = message;
		}
        
        public ClientInfo From {get { return from; } set { from = value; }}
        public DeviceInfo To {get { return to; } set { to = value; }}
        public XnpProtocol.XnpHeader XnpHead {get { return xnpHead; } set { xnpHead = value; }}
        public XnpProtocol.FiHeader FiHead {get { return fiHead; } set { fiHead = value; }}
        public TBlob Message {get { return message; } set { message = value; }}
        public override UInt16 Type_Id {get { return TypeId; }}

        /// <summary>
        /// A constant hash puts every entry in the same bucket, and it stays consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
			if (obj == null)
				return false;
            
            // Exact type match only, so a TrafficLogDevice holding the same values is never
            // treated as equal here.
            if (obj.GetType() == typeof(TrafficLogClient))
			{
				TrafficLogClient val = (TrafficLogClient)obj;
				// Delegates to ClientInfo.Equals, which compares address, name, access level and
				// device list in turn.
				if (!from.Equals(val.from))
					return false;
				if (!to.Equals(val.to))
					return false;
				if (!xnpHead.Equals(val.xnpHead))
					return false;
				if (!fiHead.Equals(val.fiHead))
					return false;
				if (!message.Equals(val.message))
					return false;
                return true;
            }
            return base.Equals(obj);
        }
        
        public static bool operator ==(TrafficLogClient a, TrafficLogClient b)
        {
            if ((Object)a == null && (Object)b == null)
                return true;
            if ((Object)a == null)
                return false;
            return a.Equals(b);
        }
        public static bool operator !=(TrafficLogClient a, TrafficLogClient b)
        {
            return !(a == b);
        }
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
			{
                // The sender comes first, then the receiver. TrafficLogDevice writes the same
                // kinds of parts with these two records swapped, so the two layouts are not
                // interchangeable.
                From.ToBinaryStream(writer);
                To.ToBinaryStream(writer);
                XnpHead.ToBinaryStream(writer);
                FiHead.ToBinaryStream(writer);
                Message.ToBinaryStream(writer);
			}
			catch(Exception)
			{
                // The error goes to the caller, and the nested parts written before it stay in the
                // stream.
                throw;
			}
        }

        /// <summary>
        /// This function must be equal to the "ToBinaryStream" implementation, else erros will occur
        /// because packet will be parsed with a diferent structure from which its saved 
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, Int32 count)
        {
			try
			{
                // Each nested part is unpacked whole before the next one, in the same order as the
                // writes.
                Globals.UnPack(reader, out from);
                Globals.UnPack(reader, out to);
                Globals.UnPack(reader, out xnpHead);
                Globals.UnPack(reader, out fiHead);
                Globals.UnPack(reader, out message);
				// Complete is set only after the message blob, the last part, has been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Parts read before the failure stay replaced, and the entry is marked Failed
				// before the exception is passed on.
				Parsed = ParsedStatus.Failed;
				throw;
			}
        }
    }
}
