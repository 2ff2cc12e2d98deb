/*
 * Describes the GetDeviceFirmwareVersions request, function 8, which has no payload:
 * ToBinaryStream writes nothing, and ParseBinaryStream consumes no bytes and simply marks the
 * request as parsed.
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
	internal class GetDeviceFirmwareVersions_Request : DeviceRequest<GetDeviceFirmwareVersions_Request> 
	{ 
		/// <summary>
		/// Equal to Func_Id and to the Id of the matching response class.
		/// </summary>
		public const byte Id = 8; 

		public GetDeviceFirmwareVersions_Request() 
		{ 
		} 


		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 8; }} 
		public override string Func_Name { get {return "GetDeviceFirmwareVersions"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		/// <summary>
		/// Writes no bytes; any field added to this class must also be read in ParseBinaryStream in
		/// the same order.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
		} 

		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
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
