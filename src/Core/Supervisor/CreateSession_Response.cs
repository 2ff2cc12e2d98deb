/*
 * Carries the reply to CreateSession, function 24: a single 32-bit session id. ToBinaryStream
 * writes it, and ParseBinaryStream reads it back and records in Parsed whether the read finished
 * or threw.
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
	internal class CreateSession_Response : DeviceResponse<CreateSession_Response> 
	{ 
		private TU32 sessionId; 
		/// <summary>
		/// Shares number 24 with CreateSession_Request so a reply can be matched to its request.
		/// </summary>
		public const byte Id = 24; 

		public CreateSession_Response() 
		{ 
			sessionId = new TU32(); 
		} 

		public CreateSession_Response(TU32 sessionId)
		{ 
			this.sessionId = sessionId; 
		} 

		/// <summary> Session ID is this higher application </summary>
		public TU32 SessionId 
		{ 
			/// <summary> Gets the SessionId </summary>
			get { return sessionId; } 
			/// <summary> Sets the SessionId </summary>
			set { sessionId = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 24; }} 
		public override string Func_Name { get {return "CreateSession"; }} 
		public override Byte Func_InterfaceId { get {return 255; }} 
		public override TU16 DefaultTimeOut { get {return 3; } } 

		public override void ToBinaryStream(BinaryWriter writer) 
		{ 
			try 
			{ 
				sessionId.ToBinaryStream(writer);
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
				// Globals.UnPack replaces the field through out, so the instance built by the
				// default constructor is dropped here.
				Globals.UnPack(reader, out sessionId);
				Parsed = ParsedStatus.Complete; 
			}
			catch(Exception) 
			{ 
				// Failed is set before the rethrow so the caller still sees the outcome if it
				// catches the exception.
				Parsed = ParsedStatus.Failed;
				throw; 
			} 
		} 
		
	} 
} 
