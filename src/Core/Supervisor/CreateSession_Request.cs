/*
 * Builds and reads the request body for the CreateSession function, number 24: a description
 * string followed by a 32-bit timeout. ToBinaryStream writes the two fields in that order, and
 * ParseBinaryStream reads them back in the same order, so the two methods must change together.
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
	internal class CreateSession_Request : DeviceRequest<CreateSession_Request> 
	{ 
		private TStringA sessionDescription; 
		private TU32 sessionTimeout; 
		/// <summary>
		/// Matches Func_Id below and the Id of CreateSession_Response; keep all three equal.
		/// </summary>
		public const byte Id = 24; 

		/// <summary>
		/// Starts both fields as new empty values so ToBinaryStream has something to write even
		/// when no property was set.
		/// </summary>
		public CreateSession_Request() 
		{ 
			sessionDescription = new TStringA(); 
			sessionTimeout = new TU32(); 
		} 

		public CreateSession_Request(TStringA sessionDescription, TU32 sessionTimeout)
		{ 
			this.sessionDescription = sessionDescription; 
			this.sessionTimeout = sessionTimeout; 
		} 

		/// <summary> Session Description (as a string) </summary>
		public TStringA SessionDescription 
		{ 
			/// <summary> Gets the SessionDescription </summary>
			get { return sessionDescription; } 
			/// <summary> Sets the SessionDescription </summary>
			set { sessionDescription = value; } 
		} 

		/// <summary> Session timeout in milliseconds </summary>
		public TU32 SessionTimeout 
		{ 
			/// <summary> Gets the SessionTimeout </summary>
			get { return sessionTimeout; } 
			/// <summary> Sets the SessionTimeout </summary>
			set { sessionTimeout = value; } 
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
				// The description goes first, so a reader that expects the timeout first would
				// misread the stream.
				sessionDescription.ToBinaryStream(writer);
				sessionTimeout.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out sessionDescription);
				Globals.UnPack(reader, out sessionTimeout);
				Parsed = ParsedStatus.Complete; 
			}
			catch(Exception) 
			{ 
				// Failed is recorded before the rethrow so the parse state is visible after the
				// exception.
				Parsed = ParsedStatus.Failed;
				throw; 
			} 
		} 
		
	} 
} 
