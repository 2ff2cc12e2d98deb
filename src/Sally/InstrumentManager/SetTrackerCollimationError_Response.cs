/*
 * Defines the reply to function 44 on interface 14. The CollimationError goes out in the request
 * and this reply carries nothing, so both conversion methods leave the stream untouched apart from
 * setting Parsed.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region SetTrackerCollimationError
	[Response()]
	internal class SetTrackerCollimationError_Response:Brimeto.Types.Devices.DeviceResponse<SetTrackerCollimationError_Response> {
		public const Byte Id=44;

		public SetTrackerCollimationError_Response() {
			}
		
				
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 44; } }
		public override string Func_Name { get { return "SetTrackerCollimationError"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Complete is set without consuming any bytes.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
