namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	/// <summary>
	/// Instrument details: the firmware version as a narrow string, the instrument and model names
	/// as wide strings, then the model number and the serial number.
	/// </summary>
	[Response]
	internal class GetInstrumentInfo_Response : DeviceResponse<GetInstrumentInfo_Response> 
	{ 
		private TStringA firmwareVersion; 
		private TStringW instrumentName; 
		private TStringW modelName; 
		private TU16 modelNumber; 
		private TU32 serialNumber; 
		public const byte Id = 20; 

		public GetInstrumentInfo_Response() 
		{ 
			firmwareVersion = new TStringA(); 
			instrumentName = new TStringW(); 
			modelName = new TStringW(); 
			modelNumber = new TU16(); 
			serialNumber = new TU32(); 
		} 

		public GetInstrumentInfo_Response(TStringA firmwareVersion, TStringW instrumentName, TStringW modelName, TU16 modelNumber, TU32 serialNumber)
		{ 
			this.firmwareVersion = firmwareVersion; 
			this.instrumentName = instrumentName; 
			this.modelName = modelName; 
			this.modelNumber = modelNumber; 
			this.serialNumber = serialNumber; 
		} 

		/// <summary> Firmware Version </summary>
		public TStringA FirmwareVersion 
		{ 
			/// <summary> Gets the FirmwareVersion </summary>
			get { return firmwareVersion; } 
			/// <summary> Sets the FirmwareVersion </summary>
			set { firmwareVersion = value; } 
		} 

		/// <summary> Instrument Name </summary>
		public TStringW InstrumentName 
		{ 
			/// <summary> Gets the InstrumentName </summary>
			get { return instrumentName; } 
			/// <summary> Sets the InstrumentName </summary>
			set { instrumentName = value; } 
		} 

		/// <summary> Model Name </summary>
		public TStringW ModelName 
		{ 
			/// <summary> Gets the ModelName </summary>
			get { return modelName; } 
			/// <summary> Sets the ModelName </summary>
			set { modelName = value; } 
		} 

		/// <summary> Model Number </summary>
		public TU16 ModelNumber 
		{ 
			/// <summary> Gets the ModelNumber </summary>
			get { return modelNumber; } 
			/// <summary> Sets the ModelNumber </summary>
			set { modelNumber = value; } 
		} 

		/// <summary> Serial Number </summary>
		public TU32 SerialNumber 
		{ 
			/// <summary> Gets the SerialNumber </summary>
			get { return serialNumber; } 
			/// <summary> Sets the SerialNumber </summary>
			set { serialNumber = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 20; }} 
		public override string Func_Name { get {return "GetInstrumentInfo"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		/// <summary>
		/// The field order is fixed by the protocol. The strings have variable length, so a field
		/// placed out of order would shift every later field.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				firmwareVersion.ToBinaryStream(writer);
				instrumentName.ToBinaryStream(writer);
				modelName.ToBinaryStream(writer);
				modelNumber.ToBinaryStream(writer);
				serialNumber.ToBinaryStream(writer);
			} 
			catch(Exception) 
			{ 
				throw; 
			} 
		} 

		/// <summary>
		/// Each UnPack uses up exactly the bytes of its field, so the read order must match the
		/// write order. If one field fails, the later fields are not read and Parsed becomes
		/// Failed.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
				Globals.UnPack(reader, out firmwareVersion);
				Globals.UnPack(reader, out instrumentName);
				Globals.UnPack(reader, out modelName);
				Globals.UnPack(reader, out modelNumber);
				Globals.UnPack(reader, out serialNumber);
				Parsed = ParsedStatus.Complete; 
			}
			catch(Exception) 
			{ 
				Parsed = ParsedStatus.Failed;
				throw; 
			} 
		} 
		
	} 
} 
