using System;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;
using System.Xml.Serialization;
using Brimeto.Sally.DataTransfer;
using System.IO;

namespace Brimeto.Sally.DataTransfer
{
	/// <summary>
	/// <para>Internal DESCRIPTION of the Request/Response</para>
	/// <para>  Order of Parameters of the Serial Command: --- </para>
	/// <para>  Internal parameter description: --- </para>
	/// <para>  Required authentication level:  None </para>
	/// </summary>
	[ClientEvent()]
	internal class IssueReadTransfers_Event : DeviceEventFromClient<IssueReadTransfers_Event>
	{
		#region FIELDS

		/// <summary>
		/// Low and high words split one 64 bit file offset. For example, offsetHw = 1 with offsetLw
		/// = 0 is offset 4294967296.
		/// </summary>
		private Brimeto.Types.TU32 offsetLw;
		private Brimeto.Types.TU32 offsetHw;
		private Brimeto.Types.TU32 packetSize;
		private Brimeto.Types.TU32 packetsInTransfer;

		/// <summary>
		/// <para>Part of the file transfer process--After opening a file,
		/// the client calls this function to issue READ commands to the instrument. </para>
		/// <para>This event(command) is used to control how many issue read 
		/// events (commands) are issued per second and provide the calling client with
		/// a count of how many packets are still queued for transmission/execution. This function 
		/// allows the calling client to control the rate of
		/// data transfer. The number of packets to transfer is derived from the
		/// parameters passed in and equals TotalSize/PacketSize (plus 1 for any remainder 
		/// bytes.Due to the very limited storage structure in the instrument file-read 
		/// and file-write handles are not allowed. Instead, each issue command contains the offset 
		/// of where in the file to begin transferring data, the size of each packet-currently 255
		/// bytes of actual file data and how many packets to transfer. This function is used to
		/// inform the instrument driver to buffer the required data from the instrument.</para>
		/// </summary>
		public const byte Id = 1;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public IssueReadTransfers_Event() : base()
		{
			// Each field gets its own TU32 instance, so an empty event can be serialized as four
			// zero values without null checks.
			this.offsetLw = new Brimeto.Types.TU32();
			this.offsetHw = new Brimeto.Types.TU32();
			this.packetSize = new Brimeto.Types.TU32();
			this.packetsInTransfer = new Brimeto.Types.TU32();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="offsetLw">File offset in bytes.</param>
		/// <param name="offsetHw">File offset in bytes.</param>
		/// <param name="packetSize">Number of bytes to Transfer in each packet.</param>
		/// <param name="packetsInTransfer">Number of packets to transfer.</param>
		public IssueReadTransfers_Event
			(Brimeto.Types.TU32 offsetLw, Brimeto.Types.TU32 offsetHw, Brimeto.Types.TU32 packetSize, Brimeto.Types.TU32 packetsInTransfer)
			: base()
		{
			this.offsetLw = offsetLw;
			this.offsetHw = offsetHw;
			this.packetSize = packetSize;
			this.packetsInTransfer = packetsInTransfer;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : OffsetLw Description : File offset in bytes.
		/// </summary>
		public Brimeto.Types.TU32 OffsetLw
		{
			get
			{
				return this.offsetLw;
			}
			set
			{
				offsetLw = value;
			}
		}

		/// <summary>
		/// PropertyName : OffsetHw Description : File offset in bytes.
		/// </summary>
		public Brimeto.Types.TU32 OffsetHw
		{
			get
			{
				return this.offsetHw;
			}
			set
			{
				offsetHw = value;
			}
		}

		/// <summary>
		/// PropertyName : PacketSize Description : Number of bytes to Transfer in each packet.
		/// </summary>
		public Brimeto.Types.TU32 PacketSize
		{
			get
			{
				return this.packetSize;
			}
			set
			{
				packetSize = value;
			}
		}

		/// <summary>
		/// PropertyName : PacketsInTransfer Description : Number of packets to transfer.
		/// </summary>
		public Brimeto.Types.TU32 PacketsInTransfer
		{
			get
			{
				return this.packetsInTransfer;
			}
			set
			{
				packetsInTransfer = value;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the functional ID of the response.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return IssueReadTransfers_Event.Id;
			}
		}

		/// <summary>
		/// PropertyName : internal Description : DESCRIPTION
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// PropertyName : Func_Id Description : Returns the name of the function.
		/// </summary>
		public override string Func_Name
		{
			get
			{
				return "IssueReadTransfers";
			}
		}

		/// <summary>
		/// PropertyName : Func_InterfaceId Description : Returns the interface ID of the affected interface.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
				// Interface 8 is shared by every file-transfer message in this group: open, close,
				// issue read and write, and the read and write packets.
				return 8;
			}
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Function ToBinaryStream() Description : Packs the properties of the instance in
		/// binary format of the request.
		/// </summary>
		public override void ToBinaryStream
			(BinaryWriter writer)
		{
			try
			{
				// The wire order is low offset, high offset, packet size, then packet count.
				// ParseBinaryStream reads the fields in this same order, and the instrument side
				// expects them this way.
				this.offsetLw.ToBinaryStream(writer);
				this.offsetHw.ToBinaryStream(writer);
				this.packetSize.ToBinaryStream(writer);
				this.packetsInTransfer.ToBinaryStream(writer);
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Function ParseBinaryStream() Description : Unpacks the properties of the instance from
		/// binary format of the request.
		/// </summary>
		public override void ParseBinaryStream
			(BinaryReader reader, int count)
		{
			try
			{
				// The reads must mirror the write order in ToBinaryStream exactly. Swapping the
				// low and high words would shift the offset by a factor of 2^32.
				Globals.UnPack(reader, out this.offsetLw);
				Globals.UnPack(reader, out this.offsetHw);
				Globals.UnPack(reader, out this.packetSize);
				Globals.UnPack(reader, out this.packetsInTransfer);
				// Complete is set only after all four values have been unpacked.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// A failed read leaves the fields partly overwritten, so Failed is recorded before
				// rethrowing to stop the event from being used.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
