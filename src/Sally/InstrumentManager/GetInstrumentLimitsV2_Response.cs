/*
 * Carries the six TD64 limits returned by function 46 on interface 14, filled either through the
 * constructors and setters or by parsing a reply stream. Serializing writes each field with its
 * own ToBinaryStream, and parsing reads the same fields back with Globals.UnPack, so both
 * directions depend on one shared field order.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region GetInstrumentLimitsV2
	[Response()]
	internal class GetInstrumentLimitsV2_Response:Brimeto.Types.Devices.DeviceResponse<GetInstrumentLimitsV2_Response> {
		private TD64 f1PositionLimit;
		private TD64 f2PositionLimit;
		private TD64 f1ScanLimit;
		private TD64 f2ScanLimit;
		private TD64 joystickHaSpeedLimit;
		private TD64 joystickVaSpeedLimit;

		public const Byte Id=46;

		/// <summary>
		/// Gives every limit a fresh TD64, so ToBinaryStream has a value to write for each field
		/// before any limit is set.
		/// </summary>
		public GetInstrumentLimitsV2_Response() {
			f1PositionLimit =  new TD64();
			f2PositionLimit =  new TD64();
			f1ScanLimit =  new TD64();
			f2ScanLimit =  new TD64();
			joystickHaSpeedLimit =  new TD64();
			joystickVaSpeedLimit =  new TD64();
			}
		
		/// <summary>
		/// Stores the six values exactly as passed; no range or consistency check is made between
		/// the position, scan and speed limits.
		/// </summary>
		public GetInstrumentLimitsV2_Response(TD64 f1PositionLimit, TD64 f2PositionLimit, TD64 f1ScanLimit, TD64 f2ScanLimit, TD64 joystickHaSpeedLimit, TD64 joystickVaSpeedLimit) {
			this.f1PositionLimit = f1PositionLimit;
			this.f2PositionLimit = f2PositionLimit;
			this.f1ScanLimit = f1ScanLimit;
			this.f2ScanLimit = f2ScanLimit;
			this.joystickHaSpeedLimit = joystickHaSpeedLimit;
			this.joystickVaSpeedLimit = joystickVaSpeedLimit;
		}
		
		public TD64 F1PositionLimit{ get { return f1PositionLimit; } set{ f1PositionLimit = value; } }

		public TD64 F2PositionLimit{ get { return f2PositionLimit; } set{ f2PositionLimit = value; } }

		public TD64 F1ScanLimit{ get { return f1ScanLimit; } set{ f1ScanLimit = value; } }

		public TD64 F2ScanLimit{ get { return f2ScanLimit; } set{ f2ScanLimit = value; } }

		public TD64 JoystickHaSpeedLimit{ get { return joystickHaSpeedLimit; } set{ joystickHaSpeedLimit = value; } }

		public TD64 JoystickVaSpeedLimit{ get { return joystickVaSpeedLimit; } set{ joystickVaSpeedLimit = value; } }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 46; } }
		public override string Func_Name { get { return "GetInstrumentLimitsV2"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		/// <summary>
		/// Writes in declaration order: F1 position, F2 position, F1 scan, F2 scan, joystick Ha
		/// speed, then joystick Va speed. The payload is just each TD64 encoding laid end to end,
		/// so adding, removing or reordering a write here must be mirrored in ParseBinaryStream, or
		/// the values will land in the wrong fields.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) {
			
			try {
				f1PositionLimit.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				f2PositionLimit.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				f1ScanLimit.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				f2ScanLimit.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				joystickHaSpeedLimit.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				joystickVaSpeedLimit.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		/// <summary>
		/// Reads the fields in the same order that ToBinaryStream writes them, so the amount
		/// consumed is set by the six TD64 decodings.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				Globals.UnPack<Brimeto.Types.TD64>(reader, out f1PositionLimit);
				Globals.UnPack<Brimeto.Types.TD64>(reader, out f2PositionLimit);
				Globals.UnPack<Brimeto.Types.TD64>(reader, out f1ScanLimit);
				Globals.UnPack<Brimeto.Types.TD64>(reader, out f2ScanLimit);
				Globals.UnPack<Brimeto.Types.TD64>(reader, out joystickHaSpeedLimit);
				Globals.UnPack<Brimeto.Types.TD64>(reader, out joystickVaSpeedLimit);
				// Complete is reached only after all six reads succeed. If any UnPack throws, the
				// fields already read keep their new values, Parsed becomes Failed and the
				// exception propagates.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
