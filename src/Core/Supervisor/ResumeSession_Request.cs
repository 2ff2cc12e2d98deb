/*
 * Builds the ResumeSession request, function 25, carrying one 32-bit session id. ToBinaryStream
 * writes that id and ParseBinaryStream reads it back, leaving Parsed as Complete on success and
 * Failed when reading throws.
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
	internal class ResumeSession_Request : DeviceRequest<ResumeSession_Request> 
	{ 
		/// <summary>
		/// Same TU32 type as the sessionId field of CreateSession_Response.
		/// </summary>
		private TU32 sessionId; 
		public const byte Id = 25; 

		public ResumeSession_Request() 
		{ 
			sessionId = new TU32(); 
		} 

		public ResumeSession_Request(TU32 sessionId)
		{ 
			this.sessionId = sessionId; 
		} 

		/// <summary> Session ID to be resuming </summary>
		public TU32 SessionId 
		{ 
			/// <summary> Gets the SessionId </summary>
			get { return sessionId; } 
			/// <summary> Sets the SessionId </summary>
			set { sessionId = value; } 
		} 

		[DefaultValue(false)] 
		public override bool IsInternal { get { return false; } } 
		public override Byte Func_Id { get {return 25; }} 
		public override string Func_Name { get {return "ResumeSession"; }} 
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
				// Globals.UnPack assigns the field through out, replacing the TU32 made by the
				// default constructor.
				Globals.UnPack(reader, out sessionId);
				Parsed = ParsedStatus.Complete; 
			}
			catch(Exception) 
			{ 
				// Parsed is set before the exception continues up, so it reflects the failure.
				Parsed = ParsedStatus.Failed;
				throw; 
			} 
		} 
		
	} 
} 
