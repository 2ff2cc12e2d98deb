namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Core.XnpProtocol;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// A log message from the sensor. 
	/// </summary>
	[DeviceEvent()]
	internal class Log_Event : Brimeto.Types.Devices.DeviceEventFromServer<Log_Event>
	{
		/// <summary>
		/// Field order here is the wire order: XNP header, then the payload blob.
		/// </summary>
		private Brimeto.Core.XnpProtocol.XnpHeader xnpHeadData;
		private Brimeto.Types.TBlob payloadData;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 2;

		///<summary>
		/// Default constructor
		/// </summary>
		public Log_Event() : this(new Brimeto.Core.XnpProtocol.XnpHeader(), new Brimeto.Types.TBlob())
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public Log_Event(Brimeto.Core.XnpProtocol.XnpHeader xnpHeadData, Brimeto.Types.TBlob payloadData)
		{
			// Both arguments are kept by reference; a null one makes ToBinaryStream throw.
			this.xnpHeadData = xnpHeadData;
			this.payloadData = payloadData;
		}
		
		
		/// <summary>
		/// Meta Category: Header of the inner XNP request from AC500, used to determine if the request was successful
		/// </summary>
		public Brimeto.Core.XnpProtocol.XnpHeader XnpHeadData
		{
			get
			{
				return this.xnpHeadData;
			}
			set
			{
				this.xnpHeadData = value;
			}
		}
		
		/// <summary>
		/// Meta Category: Raw blob of the payload of the XNP request
		/// </summary>
		public Brimeto.Types.TBlob PayloadData
		{
			get
			{
				return this.payloadData;
			}
			set
			{
				this.payloadData = value;
			}
		}

		///<summary>
		/// Event's Function identifier
		/// </summary>
		public override byte Func_Id
		{
			get
			{
			    return Id;
			}
		}

		/// <summary>
		/// returns false as this is not an internal request.
		/// </summary>
		[DefaultValue(false)]
		public override bool IsInternal  { get { return false; } }

		///<summary>
		/// Event's Function Name
		/// </summary>
		public override string Func_Name
		{
			get
			{
			    return "Log";
			}
		}

		/// <summary>
		/// Event's Interface Identifier
		/// </summary>
		public override byte Func_InterfaceId
		{
			get
			{
			    return 255;
			}
		}

		/// <summary>
		/// Converts the current Log_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// The header must precede the payload, matching the order ParseBinaryStream reads.
				xnpHeadData.ToBinaryStream(writer);
				payloadData.ToBinaryStream(writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged; any bytes already written stay in the writer.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the Log_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// The count argument is ignored; each UnPack reads only its own type's length.
				Globals.UnPack(reader, out xnpHeadData);
				Globals.UnPack(reader, out payloadData);
				// Reached only when both fields were read without an exception.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is set before rethrowing so the parse state survives when the caller
				// catches the exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
