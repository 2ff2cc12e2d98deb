namespace Brimeto.Core.Supervisor
{
    using Brimeto.Types;
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types.Devices;
    
	/// <summary>
	/// A trace message from the sensor
	/// </summary>
	[DeviceEvent()]
	internal class Trace_Event : Brimeto.Types.Devices.DeviceEventFromServer<Trace_Event>
	{
		/// <summary>
		/// Header and blob are written and read in this field order, header first; the two methods
		/// below must stay in step.
		/// </summary>
		private Brimeto.Core.CommonTypes.TraceHeader traceHeader;
		private Brimeto.Types.TBlob traceData;
			
		///<summary>
		/// Event identifier
		/// </summary>
		public const byte Id = 1;

		///<summary>
		/// Default constructor
		/// </summary>
		public Trace_Event() : this(new Brimeto.Core.CommonTypes.TraceHeader(), new Brimeto.Types.TBlob())
		{
		}
			
		///<summary>
		/// Parameterised constructor.
		/// </summary>
		public Trace_Event(Brimeto.Core.CommonTypes.TraceHeader traceHeader, Brimeto.Types.TBlob traceData)
		{
			// The references are stored as given, not copied, so a null here makes ToBinaryStream
			// throw.
			this.traceHeader = traceHeader;
			this.traceData = traceData;
		}
		
		
		/// <summary>
		/// Meta Category: A header containing information on a trace message sent from AC500
		/// </summary>
		public Brimeto.Core.CommonTypes.TraceHeader TraceHeader
		{
			get
			{
				return this.traceHeader;
			}
			set
			{
				this.traceHeader = value;
			}
		}
		
		/// <summary>
		/// Meta Category: A raw blob of the traced data as sent by AC500
		/// </summary>
		public Brimeto.Types.TBlob TraceData
		{
			get
			{
				return this.traceData;
			}
			set
			{
				this.traceData = value;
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
			    return "Trace";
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
		/// Converts the current Trace_Event to its binary form.
		/// </summary>
		/// <param name="writer">The BinaryWriter object where information of the event needs to be wrote.</param>
		public override void ToBinaryStream(System.IO.BinaryWriter writer)
		{
			try
			{
				// Wire order is header then blob; ParseBinaryStream reads them back in the same
				// order.
				traceHeader.ToBinaryStream(writer);
				traceData.ToBinaryStream(writer);
                    }
			catch (System.Exception)
			{
			    // Rethrows unchanged, so a partly written stream is left to the caller to discard.
			    throw;
			}
		}

		/// <summary>
		/// Parses the binary data inside the binary reader in to the Trace_Event Event.
		/// </summary>
		/// <param name="reader">The BinaryReader with the binary data to be parsed.</param>
		/// <param name="count">Number of bytes to be parsed</param>
		public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
		{
			try
			{
				// The count argument is not consulted; each UnPack consumes only what its own type
				// needs.
				Globals.UnPack(reader, out traceHeader);
				Globals.UnPack(reader, out traceData);
				// Complete is set only after both fields are read, so a short stream ends as
				// Failed.
				Parsed = ParsedStatus.Complete;
			}
			catch (System.Exception)
			{
				// Failed is recorded before rethrowing so callers can see the parse state even
				// when the exception is caught higher up.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
