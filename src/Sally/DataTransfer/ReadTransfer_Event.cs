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
	///<para>   Required authentication level:  None </para>
	/// </summary>
	[DeviceEvent()]
	internal class ReadTransfer_Event : DeviceEventFromServer<ReadTransfer_Event>
	{
		#region FIELDS

		/// <summary>
		/// In this event the packet number comes first, then the two offset words, then the data
		/// blob. WriteTransfer_Event uses a different order, with the blob second.
		/// </summary>
		private Brimeto.Types.TU32 packetNumber;
		private Brimeto.Types.TU32 offsetLw;
		private Brimeto.Types.TU32 offsetHw;
		private Brimeto.Types.TBlob buffer;

		/// <summary>
		/// <para>Part of the file transfer process-Read from the file system</para>
		///The buffer driver waits for receiving the reception of single packet to calls 
		///if this function event. Each packet has a maximum size of 1024
		///bytes 'TSXPacketLenMax' where the last packet may be smaller.This device Event is  
		///produced by the XNP Driver
		/// </summary>
		public const byte Id = 3;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Constructor to create empty response.
		/// </summary>
		public ReadTransfer_Event() : base()
		{
			// Every field, including the blob, gets an instance so an empty event can be written
			// without null references.
			this.packetNumber = new Brimeto.Types.TU32();
			this.offsetLw = new Brimeto.Types.TU32();
			this.offsetHw = new Brimeto.Types.TU32();
			this.buffer = new Brimeto.Types.TBlob();
		}

		/// <summary>
		/// Constructor taking all parameters of the response with the class specific types.
		/// </summary>
		/// <param name="packetNumber">The packet number for the transfer. The output offset 
		/// within the file (original Offset plus (255 x packet number)) is also output as will be the bytes actually received.</param>
		/// <param name="offsetLw">Output offset within file.</param>
		/// <param name="offsetHw">Output offset within file.</param>
		/// <param name="buffer">The data block (up to 255 bytes)</param>
		public ReadTransfer_Event
			(Brimeto.Types.TU32 packetNumber, Brimeto.Types.TU32 offsetLw, Brimeto.Types.TU32 offsetHw, Brimeto.Types.TBlob buffer)
			: base()
		{
			this.packetNumber = packetNumber;
			this.offsetLw = offsetLw;
			this.offsetHw = offsetHw;
			this.buffer = buffer;
		}

		#endregion

		#region PROPERTIES

		/// <summary>
		/// PropertyName : PacketNumber Description : The packet number for the transfer. 
		/// The output offset within the file (original Offset plus (255 x packet number)) 
		/// is also output as will be the bytes actually received.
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
		/// PropertyName : Func_Id Description : Returns the functional ID of the response.
		/// </summary>
		public override byte Func_Id
		{
			get
			{
				return ReadTransfer_Event.Id;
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
				return "ReadTransfer";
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
				// The wire order is packet number, low offset, high offset, buffer.
				// ParseBinaryStream must read them in the same order.
				this.packetNumber.ToBinaryStream(writer);
				this.offsetLw.ToBinaryStream(writer);
				this.offsetHw.ToBinaryStream(writer);
				// The blob is written last, so whatever length encoding TBlob uses does not affect
				// the position of the fixed-size fields before it.
				this.buffer.ToBinaryStream(writer);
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
				// The reads mirror ToBinaryStream. Note that this order differs from
				// WriteTransfer_Event, so the two parsers cannot share code.
				Globals.UnPack(reader, out this.packetNumber);
				Globals.UnPack(reader, out this.offsetLw);
				Globals.UnPack(reader, out this.offsetHw);
				Globals.UnPack(reader, out this.buffer);
				// Complete is set only after the blob has been unpacked as well.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception)
			{
				// Failed is set before rethrowing, so a truncated packet is not passed on as
				// complete data.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}

		#endregion
	}
}
