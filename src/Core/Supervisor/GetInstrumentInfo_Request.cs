/*
 * Defines the GetInstrumentInfo request, function 20, which carries no fields: nothing is written,
 * nothing is read, and parsing only marks the request Complete.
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
	internal class GetInstrumentInfo_Request : DeviceRequest<GetInstrumentInfo_Request> 
	{ 
		/// <summary>
		/// Shared with GetInstrumentInfo_Response and repeated in Func_Id; change both together.
		/// </summary>
		public const byte Id = 20; 

		public GetInstrumentInfo_Request() 
		{ 
		} 


		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 20; }} 
		public override string Func_Name { get {return "GetInstrumentInfo"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
		} 

		public override void ParseBinaryStream(BinaryReader reader, int count) 
		{ 
			try 
			{ 
				// No bytes are read here, so any payload bytes present are left in the reader.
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
