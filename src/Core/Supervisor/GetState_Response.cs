/*
 * Represents the reply to GetState, function 18, which holds a single 8-bit state id.
 * ToBinaryStream and ParseBinaryStream write and read that one field, and Parsed tells whether the
 * last parse completed or failed.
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
	internal class GetState_Response : DeviceResponse<GetState_Response> 
	{ 
		private TU8 stateId; 
		/// <summary>
		/// Must stay equal to Func_Id, which reports the same 18.
		/// </summary>
		public const byte Id = 18; 

		public GetState_Response() 
		{ 
			// Starts stateId as a new TU8 so a default-built reply can be written before any value
			// is set.
			stateId = new TU8(); 
		} 

		public GetState_Response(TU8 stateId)
		{ 
			this.stateId = stateId; 
		} 

		/// <summary> The device state </summary>
		public TU8 StateId 
		{ 
			/// <summary> Gets the StateId </summary>
			get { return stateId; } 
			/// <summary> Sets the StateId </summary>
			set { stateId = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 18; }} 
		public override string Func_Name { get {return "GetState"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				stateId.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out stateId);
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
