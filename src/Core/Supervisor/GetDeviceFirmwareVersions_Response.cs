/*
 * Holds the reply to GetDeviceFirmwareVersions, function 8: one array of DeviceFirmwareVersion
 * entries. The whole array is serialized and parsed by TArray itself, so the element layout and
 * any length prefix are decided there, not in this class. Parsed records whether ParseBinaryStream
 * finished.
 */
namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	[Response]
	internal class GetDeviceFirmwareVersions_Response : DeviceResponse<GetDeviceFirmwareVersions_Response> 
	{ 
		/// <summary>
		/// Kept as a TArray so it can serialize itself; the public property exposes it as a plain
		/// array through TArray's explicit conversions.
		/// </summary>
		private TArray<DeviceFirmwareVersion> deviceFirmwareVersions; 
		public const byte Id = 8; 

		public GetDeviceFirmwareVersions_Response() 
		{ 
			// Starts with a new TArray so ToBinaryStream never meets a null field on a
			// default-built response.
			deviceFirmwareVersions = new TArray<DeviceFirmwareVersion>(); 
		} 

		public GetDeviceFirmwareVersions_Response(TArray<DeviceFirmwareVersion> deviceFirmwareVersions)
		{ 
			this.deviceFirmwareVersions = deviceFirmwareVersions; 
		} 

		/// <summary> Device Version Info Array </summary>
		public DeviceFirmwareVersion[] DeviceFirmwareVersions 
		{ 
			/// <summary> Gets the DeviceFirmwareVersions </summary>
			get { return (DeviceFirmwareVersion[])deviceFirmwareVersions; } 
			/// <summary> Sets the DeviceFirmwareVersions </summary>
			set { deviceFirmwareVersions = (TArray<DeviceFirmwareVersion>) value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 8; }} 
		public override string Func_Name { get {return "GetDeviceFirmwareVersions"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				deviceFirmwareVersions.ToBinaryStream(writer);
			} 
			catch(Exception) 
			{ 
				throw; 
			} 
		} 

		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
				// Reads the whole array in one call; the out argument replaces the instance made
				// in the constructor.
				Globals.UnPack(reader, out deviceFirmwareVersions);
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
