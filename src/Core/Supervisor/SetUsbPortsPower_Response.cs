/*
 * Defines the reply to SetUsbPortsPower, function 21, which carries no data; ToBinaryStream writes
 * nothing and ParseBinaryStream only records a Complete parse.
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
	internal class SetUsbPortsPower_Response : DeviceResponse<SetUsbPortsPower_Response> 
	{ 
		/// <summary>
		/// Shares 21 with SetUsbPortsPower_Request and with Func_Id below.
		/// </summary>
		public const byte Id = 21; 

		public SetUsbPortsPower_Response() 
		{ 
		} 


		/// <summary>
		/// DefaultValue is designer and serializer metadata from System.ComponentModel; IsInternal
		/// still returns false from its getter alone.
		/// </summary>
		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 21; }} 
		public override string Func_Name { get {return "SetUsbPortsPower"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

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
