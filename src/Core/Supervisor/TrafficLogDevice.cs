/*
 * Logs one message travelling from a device to a client. It has the same five parts as the
 * client-to-device entry, but the DeviceInfo record comes first and the ClientInfo record second.
 * ToBinaryStream and ParseBinaryStream walk those parts in matching order, with each nested record
 * handling its own fields. Equals delegates to each part's Equals, and the operators wrap it with
 * null handling.
 */
using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.Supervisor
{
    [Data]
    class TrafficLogDevice : DeviceValueType
    {
        private DeviceInfo from;
        private ClientInfo to;
        private XnpProtocol.XnpHeader xnpHead;
        private XnpProtocol.FiHeader fiHead;
        private TBlob message;
        /// <summary>
        /// Type_Id returns this value to tell this log kind apart from the client-to-device one.
        /// </summary>
        public const UInt16 TypeId = 9438;
        /// <summary>
        /// Empty nested parts let a default entry be compared and serialized without further setup.
        /// </summary>
        public TrafficLogDevice()
		{
            From = new DeviceInfo();
            To = new ClientInfo();
            XnpHead = new XnpProtocol.XnpHeader();
            FiHead = new XnpProtocol.FiHeader();
            Message = new TBlob();
		}
        /// <summary>
        /// Stores each part as passed, with no null checks.
        /// </summary>
        public TrafficLogDevice(DeviceInfo from, ClientInfo to, XnpProtocol.XnpHeader xnpHead, XnpProtocol.FiHeader fiHead, TBlob message )
		{
            From = from;
            To = to;
            XnpHead = xnpHead;
            FiHead = fiHead;
            Message = message;
		}
        
        public DeviceInfo From {get { return from; } set { from = value; }}
        public ClientInfo To {get { return to; } set { to = value; }}
        public XnpProtocol.XnpHeader XnpHead {get { return xnpHead; } set { xnpHead = value; }}
        public XnpProtocol.FiHeader FiHead {get { return fiHead; } set { fiHead = value; }}
        public TBlob Message {get { return message; } set { message = value; }}
        public override UInt16 Type_Id {get { return TypeId; }}

        /// <summary>
        /// Every entry hashes alike, so the hash never conflicts with the field-wise Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(Object obj)
        {
			if (obj == null)
				return false;
            
            // Only an exact TrafficLogDevice is compared part by part; any other type falls back
            // to the base comparison.
            if (obj.GetType() == typeof(TrafficLogDevice))
			{
				TrafficLogDevice val = (TrafficLogDevice)obj;
				// Delegates to DeviceInfo.Equals, which compares type, address, serial number,
				// name and the client list.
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
        
        public static bool operator ==(TrafficLogDevice a, TrafficLogDevice b)
        {
            // Two nulls are equal, and a null left side never equals a non-null right side.
            if ((Object)a == null && (Object)b == null)
                return true;
            if ((Object)a == null)
                return false;
            return a.Equals(b);
        }
        public static bool operator !=(TrafficLogDevice a, TrafficLogDevice b)
        {
            return !(a == b);
        }
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
			{
                // The device record comes before the client record, the reverse of
                // TrafficLogClient, and ParseBinaryStream must keep that order.
                From.ToBinaryStream(writer);
                To.ToBinaryStream(writer);
                XnpHead.ToBinaryStream(writer);
                FiHead.ToBinaryStream(writer);
                Message.ToBinaryStream(writer);
			}
			catch(Exception)
			{
                // The exception propagates, and any parts already written stay in the stream.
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
                // Unpacks the device record first, in the same order as the writes.
                Globals.UnPack(reader, out from);
                Globals.UnPack(reader, out to);
                Globals.UnPack(reader, out xnpHead);
                Globals.UnPack(reader, out fiHead);
                Globals.UnPack(reader, out message);
				// Set only after all five parts have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Parts read before the failure keep their new values, and the caller still
				// receives the exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
        }
    }
}
