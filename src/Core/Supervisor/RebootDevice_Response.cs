/*
 * Defines the empty reply to RebootDevice, function 19: it has no fields, writes and reads no
 * bytes, and parsing does nothing but mark the response Complete.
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
	internal class RebootDevice_Response : DeviceResponse<RebootDevice_Response> 
	{ 
		/// <summary>
		/// Same number as RebootDevice_Request and as Func_Id below.
		/// </summary>
		public const byte Id = 19; 

		public RebootDevice_Response() 
		{ 
		} 


		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 19; }} 
		public override string Func_Name { get {return "RebootDevice"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		/// <summary>
		/// Writes nothing because the reply has no body.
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
