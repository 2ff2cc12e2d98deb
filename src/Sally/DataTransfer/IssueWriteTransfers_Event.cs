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
	[DeviceEvent()]
	internal class IssueWriteTransfers_Event : DeviceEventFromServer<IssueWriteTransfers_Event>
	{

		#region FIELDS

		/// <summary>
		/// These fields use the same layout as IssueReadTransfers_Event: a 64 bit offset split into
		/// two words, then packet size and packet count.
		/// </summary>
		private Brimeto.Types.TU32 offsetLw;
		private Brimeto.Types.TU32 offsetHw;
		private Brimeto.Types.TU32 packetSize;
		private Brimeto.Types.TU32 packetsInTransfer;

		/// <summary>
		/// <para>Part of the file transfer process-After opening a file,
		/// the client calls this function to issue WRITE commands to the instrument.
		/// This event (command) is used. This gives the instrument driver
		/// the address it are going to be reading from </para>
		///The buffered driver receive calls for will work on this address.
		/// </summary>
		public const byte Id = 2;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public IssueWriteTransfers_Event() : base()
		{
			// Default TU32 values keep an empty event serializable before any property is set.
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
		public IssueWriteTransfers_Event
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
				return IssueWriteTransfers_Event.Id;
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
				return "IssueWriteTransfers";
			}
		}

		/// <summary>
		/// PropertyName : Func_InterfaceId Description : Returns the interface ID of the affected interface.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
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
				// The wire order is low offset, high offset, packet size, packet count. It must
				// stay in step with ParseBinaryStream below.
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
				// The reads follow the write order exactly. The full offset is offsetHw * 2^32 +
				// offsetLw.
				Globals.UnPack(reader, out this.offsetLw);
				Globals.UnPack(reader, out this.offsetHw);
				Globals.UnPack(reader, out this.packetSize);
				Globals.UnPack(reader, out this.packetsInTransfer);
				// The event is only marked Complete once all four fields have been read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is recorded before rethrowing, so a partly read event is not treated as
				// valid.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
