namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	/// <summary>
	/// Reply to GetDeviceState: a state byte, the address that was queried, and the serial number
	/// and type of that device.
	/// </summary>
	[Response]
	internal class GetDeviceState_Response : DeviceResponse<GetDeviceState_Response> 
	{ 
		private TU8 stateId; 
		private TU16 deviceAddress; 
		private TU32 deviceSerial; 
		private TU8 deviceType; 
		public const byte Id = 23; 

		public GetDeviceState_Response() 
		{ 
			stateId = new TU8(); 
			deviceAddress = new TU16(); 
			deviceSerial = new TU32(); 
			deviceType = new TU8(); 
		} 

		public GetDeviceState_Response(TU8 stateId, TU16 deviceAddress, TU32 deviceSerial, TU8 deviceType)
		{ 
			this.stateId = stateId; 
			this.deviceAddress = deviceAddress; 
			this.deviceSerial = deviceSerial; 
			this.deviceType = deviceType; 
		} 

		/// <summary> The device state #BrimetoStateDevice_Io ... etc </summary>
		public TU8 StateId 
		{ 
			/// <summary> Gets the StateId </summary>
			get { return stateId; } 
			/// <summary> Sets the StateId </summary>
			set { stateId = value; } 
		} 

		/// <summary> The device address of the USB device this function is directed To </summary>
		public TU16 DeviceAddress 
		{ 
			/// <summary> Gets the DeviceAddress </summary>
			get { return deviceAddress; } 
			/// <summary> Sets the DeviceAddress </summary>
			set { deviceAddress = value; } 
		} 

		/// <summary> The device serial </summary>
		public TU32 DeviceSerial 
		{ 
			/// <summary> Gets the DeviceSerial </summary>
			get { return deviceSerial; } 
			/// <summary> Sets the DeviceSerial </summary>
			set { deviceSerial = value; } 
		} 

		/// <summary> The device type </summary>
		public TU8 DeviceType 
		{ 
			/// <summary> Gets the DeviceType </summary>
			get { return deviceType; } 
			/// <summary> Sets the DeviceType </summary>
			set { deviceType = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 23; }} 
		public override string Func_Name { get {return "GetDeviceState"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		/// <summary>
		/// The order is state, address, serial, type. It is not the order used in
		/// RebootDevice_Request, where the type comes first, so each message must be encoded by its
		/// own field list.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				stateId.ToBinaryStream(writer);
				deviceAddress.ToBinaryStream(writer);
				deviceSerial.ToBinaryStream(writer);
				deviceType.ToBinaryStream(writer);
			} 
			catch(Exception) 
			{ 
				throw; 
			} 
		} 

		/// <summary>
		/// Reads the fields in the order they are written. If a field fails, the fields after it
		/// keep their earlier values while Parsed becomes Failed.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
				Globals.UnPack(reader, out stateId);
				Globals.UnPack(reader, out deviceAddress);
				Globals.UnPack(reader, out deviceSerial);
				Globals.UnPack(reader, out deviceType);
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
