// ========================================================================
//
//    Filename         : SXSeries_InterfaceDefinitions.cs
//    Description      : Auto genrated code. Do not modify.
//
// ========================================================================

using System;
using System.IO;
using System.ComponentModel;

using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManagerService
{
	#region SetTiltCompensation
	/// <summary>
	/// Defines the request and response messages for the commands of interface 48, one class per
	/// direction, with some commands having only one side here. Every class reports its function
	/// id, name, interface id 48, a default timeout of zero and IsInternal false, and serializes
	/// its payload with ToBinaryStream and ParseBinaryStream. A request or response with fields
	/// writes them in declaration order and reads them back in that same order, so the two methods
	/// of one class must stay in step. Classes without fields write nothing and only mark
	/// themselves parsed. A parse that throws sets Parsed to Failed and rethrows.
	/// </summary>
	[Response()]
	internal class SetTiltCompensation_Response : DeviceResponse<SetTiltCompensation_Response>
	{
		/// <summary>
		/// Id holds the same number that Func_Id returns, so code that has only the type can use
		/// the constant while an instance answers through the override. The two must be changed
		/// together.
		/// </summary>
		public const byte Id = 6;
	
	
		public SetTiltCompensation_Response(  )
		{
		}
	
		/// <summary>
		/// The DefaultValue attribute from System.ComponentModel records false, which matches what
		/// the getter returns. Tools that read the attribute therefore see the property at its
		/// default.
		/// </summary>
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 6; }
		}
		
		public override string Func_Name
		{
			get { return "SetTiltCompensation"; }
		}

		/// <summary>
		/// This is function 6 on interface 48. The other commands in this set also report 48, so
		/// within the interface only the function id tells commands apart.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		/// <summary>
		/// Returns zero. How a zero default timeout is treated is decided by whatever code reads
		/// DefaultTimeOut.
		/// </summary>
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		/// <summary>
		/// This response has no fields, so nothing is written after whatever the caller writes
		/// around the call.
		/// </summary>
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			// Nothing is read from reader, and count is not consulted. The try block only moves
			// the status to Complete.
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				// A bare throw rethrows the original exception with its stack trace after Failed
				// has been recorded, so a caller sees both the status and the cause.
				throw;
			}
		}
	}
	#endregion SetTiltCompensation
	
	#region TurnTo
	[Request()]
	internal class TurnTo_Request : DeviceRequest<TurnTo_Request>
	{
		/// <summary>
		/// These three fields are the whole payload. Their order here, accuracy, hAngle, vAngle, is
		/// also the order in which both serialization methods handle them.
		/// </summary>
		private TD64 accuracy;
		private TD64 hAngle;
		private TD64 vAngle;
		public const byte Id = 8;
	
	
		/// <summary>
		/// The parameterless constructor gives each field a default TD64. A request built this way
		/// and then parsed has each field replaced in turn by the unpacks below.
		/// </summary>
		public TurnTo_Request(  )
		{
			accuracy = new TD64();
			hAngle = new TD64();
			vAngle = new TD64();
		}
		
		/// <summary>
		/// The values are stored as given, with no range check on the angles or the accuracy.
		/// </summary>
		public TurnTo_Request( TD64 accuracy, TD64 hAngle, TD64 vAngle )
		{
			this.accuracy = accuracy;
			this.hAngle = hAngle;
			this.vAngle = vAngle;
		}
		
		/// <summary>
		/// The getters and setters read and write the fields directly. A value set after
		/// construction is what the next ToBinaryStream call writes.
		/// </summary>
		public TD64 Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}
		public TD64 HAngle
		{
			get { return hAngle; }
			set { hAngle = value; }
		}
		public TD64 VAngle
		{
			get { return vAngle; }
			set { vAngle = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 8; }
		}
		
		public override string Func_Name
		{
			get { return "TurnTo"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		/// <summary>
		/// Writes accuracy, then hAngle, then vAngle. ParseBinaryStream reads in the same sequence,
		/// so swapping two lines in only one method would shift every later value into the wrong
		/// field.
		/// </summary>
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  // The catch rethrows unchanged and records no status. If a later write fails, the
			  // bytes of the fields written before it are already in the writer.
			  try
			{
			accuracy.ToBinaryStream( writer );
					  				
			  hAngle.ToBinaryStream( writer );
					  				
			  vAngle.ToBinaryStream( writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			// count is not used. Exactly three TD64 values are unpacked, however many bytes the
			// caller says belong to this message.
			try
			{
			Globals.UnPack<TD64>( reader, out accuracy );
			  				
			  // If this unpack throws, accuracy has already been replaced by the value just read.
			  // vAngle is never reached and keeps its earlier value, so a Failed request can hold
			  // a mix of old and new fields.
			  Globals.UnPack<TD64>( reader, out hAngle );
			  				
			  Globals.UnPack<TD64>( reader, out vAngle );
			// Complete is set only after the last unpack returns, so it marks that all three
			// fields were read.
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// This is the acknowledgement for TurnTo and shares its function id 8. It carries no data, so
	/// a successful parse only records that the message was handled.
	/// </summary>
	[Response()]
	internal class TurnTo_Response : DeviceResponse<TurnTo_Response>
	{
		public const byte Id = 8;
	
	
		public TurnTo_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 8; }
		}
		
		public override string Func_Name
		{
			get { return "TurnTo"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		/// <summary>
		/// The body is empty. The response has no fields to serialize.
		/// </summary>
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion TurnTo
	
	#region Stop
	/// <summary>
	/// Absolute total motor stop for the motor(s) in operation
	/// </summary>
	[Obsolete()]
	[Request()]
	internal class Stop_Request : DeviceRequest<Stop_Request>
	{
		/// <summary>
		/// Stop uses function id 2 on the same interface. Both its request and its response are
		/// marked Obsolete.
		/// </summary>
		public const byte Id = 2;
	
	
		public Stop_Request(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 2; }
		}
		
		public override string Func_Name
		{
			get { return "Stop"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		/// <summary>
		/// Stop takes no arguments, so the request body is empty and the message is known only by
		/// interface 48 and function 2.
		/// </summary>
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// The response repeats the request's ids and carries no payload. It is also marked Obsolete,
	/// so both sides of the command are flagged together.
	/// </summary>
	[Obsolete()]
	[Response()]
	internal class Stop_Response : DeviceResponse<Stop_Response>
	{
		public const byte Id = 2;
	
	
		public Stop_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 2; }
		}
		
		public override string Func_Name
		{
			get { return "Stop"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion Stop
	
	#region ChangeFace
	/// <summary>
	/// This method will change the face. If the current face
	/// is Face 1, then changing face will result in a Face 2
	/// orientation and vice versa. Displays in regular or
	/// inverse are not updated. Value is updated.
	/// </summary>
	[Request()]
	internal class ChangeFace_Request : DeviceRequest<ChangeFace_Request>
	{
		/// <summary>
		/// The single accuracy value is the only data this request sends.
		/// </summary>
		private TD64 accuracy;
		public const byte Id = 9;
	
	
		public ChangeFace_Request(  )
		{
			// The default is built with TD64(0), whereas the other requests in this set use the
			// parameterless TD64 constructor. Unless Accuracy is set, a new request sends whatever
			// that zero-constructed value serializes to.
			accuracy = new TD64(0);
		}
		
		public ChangeFace_Request( TD64 accuracy )
		{
			this.accuracy = accuracy;
		}
		
		public TD64 Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 9; }
		}
		
		public override string Func_Name
		{
			get { return "ChangeFace"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			// There is only one field, so write and parse mirror each other trivially. A new field
			// must be added at the same position in both methods.
			accuracy.ToBinaryStream( writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// Reads back the one value written by ToBinaryStream. On failure accuracy may be left
			// as it was and Parsed becomes Failed.
			Globals.UnPack<TD64>( reader, out accuracy );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// The acknowledgement for ChangeFace, with function id 9 and no payload.
	/// </summary>
	[Response()]
	internal class ChangeFace_Response : DeviceResponse<ChangeFace_Response>
	{
		public const byte Id = 9;
	
	
		public ChangeFace_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 9; }
		}
		
		public override string Func_Name
		{
			get { return "ChangeFace"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion ChangeFace
	
	#region GetTiltCompensation
	/// <summary>
	/// The query sends no parameters. The answer comes back in the State field of
	/// GetTiltCompensation_Response.
	/// </summary>
	[Request()]
	internal class GetTiltCompensation_Request : DeviceRequest<GetTiltCompensation_Request>
	{
		public const byte Id = 7;
	
	
		public GetTiltCompensation_Request(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 7; }
		}
		
		public override string Func_Name
		{
			get { return "GetTiltCompensation"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	[Response()]
	internal class GetTiltCompensation_Response : DeviceResponse<GetTiltCompensation_Response>
	{
		/// <summary>
		/// Holds the enum value this response carries.
		/// </summary>
		private InstrumentManager.State state;
		public const byte Id = 7;
	
	
		public GetTiltCompensation_Response(  )
		{
			// Casting zero gives the enum's zero value whether or not a named member has that
			// value. A freshly built response therefore need not hold a named state.
			state = (InstrumentManager.State)0;
		}
		
		/// <summary>
		/// Lets a responder build the message with a chosen state before calling ToBinaryStream.
		/// </summary>
		public GetTiltCompensation_Response( InstrumentManager.State state )
		{
			this.state = state;
		}
		
		public InstrumentManager.State State
		{
			get { return state; }
			set { state = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 7; }
		}
		
		public override string Func_Name
		{
			get { return "GetTiltCompensation"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			// The enum goes through CalrivoSerializeRoot.WriteEnum rather than a field's own
			// ToBinaryStream. The parser uses ReadEnum with the same type argument so that both
			// sides use one encoding.
			CalrivoSerializeRoot.WriteEnum<InstrumentManager.State>( state, writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// The result of ReadEnum is cast to State before it is stored. If the read throws,
			// state keeps its previous value and Parsed becomes Failed.
			state = (InstrumentManager.State)CalrivoSerializeRoot.ReadEnum<InstrumentManager.State>( reader );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion GetTiltCompensation
	
	#region StartInstrumentStatus
	[Request()]
	internal class StartInstrumentStatus_Request : DeviceRequest<StartInstrumentStatus_Request>
	{
		/// <summary>
		/// mode is the InstrumentStatusMode sent with the start command. The parameterless
		/// constructor sets it to the enum's zero value.
		/// </summary>
		private InstrumentManager.InstrumentStatusMode mode;
		public const byte Id = 20;
	
	
		public StartInstrumentStatus_Request(  )
		{
			mode = (InstrumentManager.InstrumentStatusMode)0;
		}
		
		public StartInstrumentStatus_Request( InstrumentManager.InstrumentStatusMode mode )
		{
			this.mode = mode;
		}
		
		public InstrumentManager.InstrumentStatusMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 20; }
		}
		
		public override string Func_Name
		{
			get { return "StartInstrumentStatus"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			// This follows the same enum path as the tilt response: one value written with
			// WriteEnum here and read back with ReadEnum using the same type.
			CalrivoSerializeRoot.WriteEnum<InstrumentManager.InstrumentStatusMode>( mode, writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// count is ignored here as well. Only the single enum value is consumed from the
			// reader.
			mode = (InstrumentManager.InstrumentStatusMode)CalrivoSerializeRoot.ReadEnum<InstrumentManager.InstrumentStatusMode>( reader );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// Acknowledges StartInstrumentStatus with function 20 and no payload.
	/// </summary>
	[Response()]
	internal class StartInstrumentStatus_Response : DeviceResponse<StartInstrumentStatus_Response>
	{
		public const byte Id = 20;
	
	
		public StartInstrumentStatus_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 20; }
		}
		
		public override string Func_Name
		{
			get { return "StartInstrumentStatus"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion StartInstrumentStatus
	
	#region StopInstrumentStatus
	/// <summary>
	/// This is the counterpart of StartInstrumentStatus. It uses function 21 instead of 20 and
	/// sends no mode, so neither side carries data.
	/// </summary>
	[Request()]
	internal class StopInstrumentStatus_Request : DeviceRequest<StopInstrumentStatus_Request>
	{
		public const byte Id = 21;
	
	
		public StopInstrumentStatus_Request(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 21; }
		}
		
		public override string Func_Name
		{
			get { return "StopInstrumentStatus"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// The response to the stop carries nothing, so parsing it only sets the status to Complete.
	/// </summary>
	[Response()]
	internal class StopInstrumentStatus_Response : DeviceResponse<StopInstrumentStatus_Response>
	{
		public const byte Id = 21;
	
	
		public StopInstrumentStatus_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 21; }
		}
		
		public override string Func_Name
		{
			get { return "StopInstrumentStatus"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion StopInstrumentStatus
	
	#region JoystickTurn
	/// <summary>
	/// This method will turn the instrument
	/// at a constant angular velocity by means
	/// of an external joystick device.
	/// </summary>
	[Obsolete()]
	[Request()]
	internal class JoystickTurn_Request : DeviceRequest<JoystickTurn_Request>
	{
		/// <summary>
		/// Two TS8 speeds form the payload. hSpeed comes first and vSpeed second, both in the
		/// fields and in the byte stream.
		/// </summary>
		private TS8 hSpeed;
		private TS8 vSpeed;
		public const byte Id = 22;
	
	
		public JoystickTurn_Request(  )
		{
			// Both speeds start as default TS8 values until they are set or parsed.
			hSpeed = new TS8();
			vSpeed = new TS8();
		}
		
		public JoystickTurn_Request( TS8 hSpeed, TS8 vSpeed )
		{
			this.hSpeed = hSpeed;
			this.vSpeed = vSpeed;
		}
		
		public TS8 HSpeed
		{
			get { return hSpeed; }
			set { hSpeed = value; }
		}
		public TS8 VSpeed
		{
			get { return vSpeed; }
			set { vSpeed = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 22; }
		}
		
		public override string Func_Name
		{
			get { return "JoystickTurn"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			// hSpeed is written before vSpeed, and the parser below reads them in that order.
			hSpeed.ToBinaryStream( writer );
					  				
			  vSpeed.ToBinaryStream( writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// Exactly two TS8 values are consumed and count is ignored. If the vSpeed unpack
			// fails, hSpeed has already been updated.
			Globals.UnPack<TS8>( reader, out hSpeed );
			  				
			  Globals.UnPack<TS8>( reader, out vSpeed );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// This acknowledgement carries no payload and, like its request, is marked Obsolete.
	/// </summary>
	[Obsolete()]
	[Response()]
	internal class JoystickTurn_Response : DeviceResponse<JoystickTurn_Response>
	{
		public const byte Id = 22;
	
	
		public JoystickTurn_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 22; }
		}
		
		public override string Func_Name
		{
			get { return "JoystickTurn"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion JoystickTurn
	
	#region GetInstrumentLimits
	/// <summary>
	/// The query is empty. The four limits arrive in GetInstrumentLimits_Response.
	/// </summary>
	[Obsolete()]
	[Request()]
	internal class GetInstrumentLimits_Request : DeviceRequest<GetInstrumentLimits_Request>
	{
		public const byte Id = 19;
	
	
		public GetInstrumentLimits_Request(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 19; }
		}
		
		public override string Func_Name
		{
			get { return "GetInstrumentLimits"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	[Obsolete()]
	[Response()]
	internal class GetInstrumentLimits_Response : DeviceResponse<GetInstrumentLimits_Response>
	{
		/// <summary>
		/// These are the position and scan limits for f1 and f2. Their declaration order is also
		/// the stream order: f1PositionLimit, f2PositionLimit, f1ScanLimit, f2ScanLimit.
		/// </summary>
		private TD64 f1PositionLimit;
		private TD64 f2PositionLimit;
		private TD64 f1ScanLimit;
		private TD64 f2ScanLimit;
		public const byte Id = 19;
	
	
		/// <summary>
		/// Each limit starts as a default TD64, so a response that is never parsed reports those
		/// defaults.
		/// </summary>
		public GetInstrumentLimits_Response(  )
		{
			f1PositionLimit = new TD64();
			f2PositionLimit = new TD64();
			f1ScanLimit = new TD64();
			f2ScanLimit = new TD64();
		}
		
		public GetInstrumentLimits_Response( TD64 f1PositionLimit, TD64 f2PositionLimit, TD64 f1ScanLimit, TD64 f2ScanLimit )
		{
			this.f1PositionLimit = f1PositionLimit;
			this.f2PositionLimit = f2PositionLimit;
			this.f1ScanLimit = f1ScanLimit;
			this.f2ScanLimit = f2ScanLimit;
		}
		
		public TD64 F1PositionLimit
		{
			get { return f1PositionLimit; }
			set { f1PositionLimit = value; }
		}
		public TD64 F2PositionLimit
		{
			get { return f2PositionLimit; }
			set { f2PositionLimit = value; }
		}
		public TD64 F1ScanLimit
		{
			get { return f1ScanLimit; }
			set { f1ScanLimit = value; }
		}
		public TD64 F2ScanLimit
		{
			get { return f2ScanLimit; }
			set { f2ScanLimit = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 19; }
		}
		
		public override string Func_Name
		{
			get { return "GetInstrumentLimits"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		/// <summary>
		/// This response has a working writer as well as a parser, so it can be built as well as
		/// read. Its four writes must stay in step with the four unpacks.
		/// </summary>
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			f1PositionLimit.ToBinaryStream( writer );
					  				
			  f2PositionLimit.ToBinaryStream( writer );
					  				
			  f1ScanLimit.ToBinaryStream( writer );
					  				
			  f2ScanLimit.ToBinaryStream( writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// The four unpacks run in sequence. If the third throws, both position limits hold new
			// values, both scan limits keep old ones, and Parsed is Failed.
			Globals.UnPack<TD64>( reader, out f1PositionLimit );
			  				
			  Globals.UnPack<TD64>( reader, out f2PositionLimit );
			  				
			  Globals.UnPack<TD64>( reader, out f1ScanLimit );
			  				
			  Globals.UnPack<TD64>( reader, out f2ScanLimit );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion GetInstrumentLimits
	
	#region TurnToHa
	/// <summary>
	/// This method will turn the instrument
	/// to the given horizontal angle.
	/// </summary>
	[Request()]
	internal class TurnToHa_Request : DeviceRequest<TurnToHa_Request>
	{
		/// <summary>
		/// The order differs from TurnTo: here hAngle comes before accuracy, in the fields, the
		/// constructor and the stream, so the TurnTo layout cannot be reused for this message.
		/// </summary>
		private TD64 hAngle;
		private TD64 accuracy;
		public const byte Id = 24;
	
	
		public TurnToHa_Request(  )
		{
			hAngle = new TD64();
			accuracy = new TD64();
		}
		
		/// <summary>
		/// The parameter order matches the stream order: the angle first, then the accuracy.
		/// </summary>
		public TurnToHa_Request( TD64 hAngle, TD64 accuracy )
		{
			this.hAngle = hAngle;
			this.accuracy = accuracy;
		}
		
		public TD64 HAngle
		{
			get { return hAngle; }
			set { hAngle = value; }
		}
		public TD64 Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 24; }
		}
		
		public override string Func_Name
		{
			get { return "TurnToHa"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			// The angle is written first and the accuracy second. The parser reads in the same
			// order.
			hAngle.ToBinaryStream( writer );
					  				
			  accuracy.ToBinaryStream( writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// Two TD64 values are read, angle then accuracy, and count is not checked against what
			// they consume.
			Globals.UnPack<TD64>( reader, out hAngle );
			  				
			  Globals.UnPack<TD64>( reader, out accuracy );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// The acknowledgement for TurnToHa, with function id 24 and no data.
	/// </summary>
	[Response()]
	internal class TurnToHa_Response : DeviceResponse<TurnToHa_Response>
	{
		public const byte Id = 24;
	
	
		public TurnToHa_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 24; }
		}
		
		public override string Func_Name
		{
			get { return "TurnToHa"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion TurnToHa
	
	#region TurnToVa
	/// <summary>
	/// This method will turn the instrument
	/// to the given vertical angle.
	/// </summary>
	[Request()]
	internal class TurnToVa_Request : DeviceRequest<TurnToVa_Request>
	{
		/// <summary>
		/// This uses the same two-field layout as TurnToHa with vAngle in place of hAngle: the
		/// angle first, then the accuracy.
		/// </summary>
		private TD64 vAngle;
		private TD64 accuracy;
		public const byte Id = 25;
	
	
		public TurnToVa_Request(  )
		{
			vAngle = new TD64();
			accuracy = new TD64();
		}
		
		public TurnToVa_Request( TD64 vAngle, TD64 accuracy )
		{
			this.vAngle = vAngle;
			this.accuracy = accuracy;
		}
		
		public TD64 VAngle
		{
			get { return vAngle; }
			set { vAngle = value; }
		}
		public TD64 Accuracy
		{
			get { return accuracy; }
			set { accuracy = value; }
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 25; }
		}
		
		public override string Func_Name
		{
			get { return "TurnToVa"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			  				
			  try
			{
			// The write order is vAngle then accuracy, mirrored by the two unpacks in
			// ParseBinaryStream.
			vAngle.ToBinaryStream( writer );
					  				
			  accuracy.ToBinaryStream( writer );
			}
			catch ( Exception )
			{
				throw;
			}
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			  				
			try
			{
			// If this first unpack throws, neither field is updated by the second read and Parsed
			// becomes Failed.
			Globals.UnPack<TD64>( reader, out vAngle );
			  				
			  Globals.UnPack<TD64>( reader, out accuracy );
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	/// <summary>
	/// The acknowledgement for TurnToVa, with function id 25. Like the other empty responses, its
	/// ToBinaryStream writes nothing and its parser only sets Complete.
	/// </summary>
	[Response()]
	internal class TurnToVa_Response : DeviceResponse<TurnToVa_Response>
	{
		public const byte Id = 25;
	
	
		public TurnToVa_Response(  )
		{
		}
	
		[DefaultValue( false )]
		public override bool IsInternal
		{
			get { return false; }
		}
		
	
		public override byte Func_Id
		{
			get { return 25; }
		}
		
		public override string Func_Name
		{
			get { return "TurnToVa"; }
		}

		public override byte Func_InterfaceId
		{
			get { return 48; }
		}
		
		public override TU16 DefaultTimeOut
		{
			get { return 0; }
		}
		
		public override void ToBinaryStream( BinaryWriter writer )
		{
			
		}
	
		/// manually triggers parsing of incoming stream data
		/// / specify how many bytes used
		public override void ParseBinaryStream( BinaryReader reader, int count )
		{
			
			try
			{
			Parsed = ParsedStatus.Complete;
			}
			catch ( Exception )
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
	#endregion TurnToVa
}
