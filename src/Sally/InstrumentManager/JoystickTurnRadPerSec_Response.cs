/*
 * Defines the empty reply for function 45 on interface 14. Unlike the request, which carries two
 * speeds, this reply has no fields and writes and reads no bytes.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region JoystickTurnRadPerSec
	[Response()]
	internal class JoystickTurnRadPerSec_Response:Brimeto.Types.Devices.DeviceResponse<JoystickTurnRadPerSec_Response> {
		public const Byte Id=45;

		public JoystickTurnRadPerSec_Response() {
			}
		
				
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 45; } }
		public override string Func_Name { get { return "JoystickTurnRadPerSec"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Marks the reply Complete without reading from the stream.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
