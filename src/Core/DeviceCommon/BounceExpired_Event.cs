using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
	/// <summary>
	///    <code>
	/// BounceExpired event is emitted when the client does not respond to the request in time as given in the parameters
	/// </code> </summary> 
	[DeviceEvent]
	internal class BounceExpired_Event : DeviceEventFromServer<BounceExpired_Event>
	{
		private TU32 dataChecksum;
		private TU32 packetNumber;
		
		/// <summary>
		/// Function number 1 on interface 2; it is told apart from ServiceLogEntry (2) only by this
		/// number.
		/// </summary>
		public const Byte Id = 1;

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public BounceExpired_Event() 
		{
			dataChecksum = new TU32();
			packetNumber = new TU32();
		}

		/// <summary>
		///    Creates an initialized Event
		/// </summary>
		public BounceExpired_Event(TU32 dataChecksum, 
		TU32 packetNumber) 
		{
			this.dataChecksum = dataChecksum;
			this.packetNumber = packetNumber;
		}
		
		/// <summary>
		///  Check Sum for the random string
		/// </summary> 
        public TU32 DataChecksum
		{
			get { return dataChecksum; }
			set { dataChecksum = value; }
		}
		
		/// <summary>
		///  Packet Number from the server 
		/// </summary> 
        public TU32 PacketNumber
		{
			get { return packetNumber; }
			set { packetNumber = value; }
		}

		/// <summary>
		///    unique integer associated with function
		/// </summary>
		public override Byte Func_Id
		{
			get { return Id; }
		}


        [System.ComponentModel.DefaultValue(false)]
		public override Boolean IsInternal
		{
			get { return false; }
		}

		public override String Func_Name
		{
			get { return "BounceExpired"; }
		}

		/// <summary>
		///    unique integer associated with interface this function belongs to
		/// </summary>
		public override Byte Func_InterfaceId
		{
			get { return 2; }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				// The checksum is written before the packet number; the parse order has to match.
				dataChecksum.ToBinaryStream(writer);
				packetNumber.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}
		
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Reads the checksum first and the packet number second, the same order
				// ToBinaryStream uses.
				Globals.UnPack(reader, out dataChecksum);
				Globals.UnPack(reader, out packetNumber);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	
}
