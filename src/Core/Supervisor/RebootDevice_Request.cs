namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	/// <summary>
	/// Asks the supervisor to reboot one device, chosen by its type and serial number, with option
	/// flags.
	/// </summary>
	[Request]
	internal class RebootDevice_Request : DeviceRequest<RebootDevice_Request> 
	{ 
		private TU8 deviceType; 
		private TU32 deviceSerial; 
		private TU8 optionFlags; 
		public const byte Id = 19; 

		public RebootDevice_Request() 
		{ 
			deviceType = new TU8(); 
			deviceSerial = new TU32(); 
			optionFlags = new TU8(); 
		} 

		public RebootDevice_Request(TU8 deviceType, TU32 deviceSerial, TU8 optionFlags)
		{ 
			this.deviceType = deviceType; 
			this.deviceSerial = deviceSerial; 
			this.optionFlags = optionFlags; 
		} 

		/// <summary> The device type </summary>
		public TU8 DeviceType 
		{ 
			/// <summary> Gets the DeviceType </summary>
			get { return deviceType; } 
			/// <summary> Sets the DeviceType </summary>
			set { deviceType = value; } 
		} 

		/// <summary> The device serial </summary>
		public TU32 DeviceSerial 
		{ 
			/// <summary> Gets the DeviceSerial </summary>
			get { return deviceSerial; } 
			/// <summary> Sets the DeviceSerial </summary>
			set { deviceSerial = value; } 
		} 

		/// <summary> option flags for the request </summary>
		public TU8 OptionFlags 
		{ 
			/// <summary> Gets the OptionFlags </summary>
			get { return optionFlags; } 
			/// <summary> Sets the OptionFlags </summary>
			set { optionFlags = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 19; }} 
		public override string Func_Name { get {return "RebootDevice"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		/// <summary>
		/// The wire order is type, serial, flags. The supervisor reads fields by position, so this
		/// order must match ParseBinaryStream and the device side.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				deviceType.ToBinaryStream(writer);
				deviceSerial.ToBinaryStream(writer);
				optionFlags.ToBinaryStream(writer);
			} 
			catch(Exception) 
			{ 
				throw; 
			} 
		} 

		/// <summary>
		/// Reads the fields in the order they are written. A short stream throws, and Parsed is
		/// left as Failed rather than Complete.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
				Globals.UnPack(reader, out deviceType);
				Globals.UnPack(reader, out deviceSerial);
				Globals.UnPack(reader, out optionFlags);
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
