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
	internal class WriteTransfer_Event : DeviceEventFromServer<WriteTransfer_Event>
	{
		#region FIELDS

		/// <summary>
		/// The blob sits between the packet number and the offsets here, and this differs from
		/// ReadTransfer_Event. The wire order follows these field declarations.
		/// </summary>
		private Brimeto.Types.TU32 packetNumber;
		private Brimeto.Types.TBlob buffer;
		private Brimeto.Types.TU32 offsetLw;
		private Brimeto.Types.TU32 offsetHw;

		/// <summary>
		/// <para>Part of the file transfer process-Write to the file system</para>
		///The Buffered driver waits until it can receive this event. Once it can it will copy the data to be 
		///sent over and make the call it can even issue many consecutive calls based on total
		///size and packet size.This data event is associated with the PacketNumber which also
		///tells the receiving driver how many bytes it should expect for each packet.
		/// </summary>
		public const byte Id = 4;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public WriteTransfer_Event() : base()
		{
			// All four fields are created, so an empty event can be serialized without null
			// checks.
			this.packetNumber = new Brimeto.Types.TU32();
			this.buffer = new Brimeto.Types.TBlob();
			this.offsetLw = new Brimeto.Types.TU32();
			this.offsetHw = new Brimeto.Types.TU32();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="packetNumber">The packet number for the current transfer. 
		/// The output offset within the file (OriginalOffset+255 x packet number) is also 
		/// output.</param>
		/// <param name="buffer">The data block (up to 255 bytes).</param>
		/// <param name="offsetLw">Output offset within file.</param>
		/// <param name="offsetHw">Output offset within file.</param>
		public WriteTransfer_Event
			(Brimeto.Types.TU32 packetNumber, Brimeto.Types.TBlob buffer, Brimeto.Types.TU32 offsetLw, Brimeto.Types.TU32 offsetHw)
			: base()
		{
			this.packetNumber = packetNumber;
			this.buffer = buffer;
			this.offsetLw = offsetLw;
			this.offsetHw = offsetHw;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : PacketNumber Description : The packet number for the current transfer. The output offset 
		/// within the file 
		/// (OriginalOffset+255 x packet number) is also output.
		/// </summary>
		public Brimeto.Types.TU32 PacketNumber
		{
			get
			{
				return this.packetNumber;
			}
			set
			{
				packetNumber = value;
			}
		}

		/// <summary>
		/// PropertyName : Buffer Description : The data block (up to 255 bytes).
		/// </summary>
		public Brimeto.Types.TBlob Buffer
		{
			get
			{
				return this.buffer;
			}
			set
			{
				buffer = value;
			}
		}

		/// <summary>
		/// PropertyName : OffsetLw Description : Output offset within file.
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
		/// PropertyName : OffsetHw Description : Output offset within file.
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
		/// PropertyName : Func_Id Description : Returns the functional ID of the response.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return WriteTransfer_Event.Id;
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
				return "WriteTransfer";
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
				// The wire order is packet number, buffer, low offset, high offset. Because the
				// blob comes before the offsets, their byte position depends on the blob's encoded
				// length.
				this.packetNumber.ToBinaryStream(writer);
				this.buffer.ToBinaryStream(writer);
				this.offsetLw.ToBinaryStream(writer);
				this.offsetHw.ToBinaryStream(writer);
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
				// The reads must follow the write order exactly. Reading the offsets before the
				// blob would take blob bytes as offsets.
				Globals.UnPack(reader, out this.packetNumber);
				Globals.UnPack(reader, out this.buffer);
				Globals.UnPack(reader, out this.offsetLw);
				Globals.UnPack(reader, out this.offsetHw);
				// Complete is set only after both offset words that follow the blob have been
				// read.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is recorded before rethrowing, so callers never use a packet whose offset
				// words are missing.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
