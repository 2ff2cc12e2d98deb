/*
 * Builds the GetDeviceState request, function 23, whose only payload is a 16-bit device address.
 * ToBinaryStream writes it and ParseBinaryStream reads it back, setting Parsed to Complete, or to
 * Failed before rethrowing any exception.
 */
namespace Brimeto.Core.Supervisor 
{
	using System;  
	using System.IO; 
	using Brimeto.Types; 
	using Brimeto.Types.Devices; 
	using Brimeto.Core.CommonTypes; 
	using System.ComponentModel;
	
	[Request]
	internal class GetDeviceState_Request : DeviceRequest<GetDeviceState_Request> 
	{ 
		private TU16 deviceAddress; 
		/// <summary>
		/// Must equal Func_Id; GetDeviceState_Response uses the same number.
		/// </summary>
		public const byte Id = 23; 

		public GetDeviceState_Request() 
		{ 
			deviceAddress = new TU16(); 
		} 

		public GetDeviceState_Request(TU16 deviceAddress)
		{ 
			this.deviceAddress = deviceAddress; 
		} 

		/// <summary> The device address </summary>
		public TU16 DeviceAddress 
		{ 
			/// <summary> Gets the DeviceAddress </summary>
			get { return deviceAddress; } 
			/// <summary> Sets the DeviceAddress </summary>
			set { deviceAddress = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 23; }} 
		public override string Func_Name { get {return "GetDeviceState"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		/// <summary>
		/// DefaultTimeOut and Func_InterfaceId carry the same values as the other supervisor
		/// messages here except GetUsbPositions, whose timeout is 2.
		/// </summary>
		public override TU16 DefaultTimeOut { get {return 3; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				deviceAddress.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out deviceAddress);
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
