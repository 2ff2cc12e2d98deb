/*
 * Describes the argument-free request for function 42 on interface 14. Because it has no fields,
 * its binary form is empty in both directions, and it is identified only by the id, name and
 * interface values.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StopTrackerCollimationErrorCalc
	[Request()]
	internal class StopTrackerCollimationErrorCalc_Request:Brimeto.Types.Devices.DeviceRequest<StopTrackerCollimationErrorCalc_Request> {
		public const Byte Id=42;

		public StopTrackerCollimationErrorCalc_Request() {
			}
		
		
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 42; } }
		public override string Func_Name { get { return "StopTrackerCollimationErrorCalc"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Nothing is read, so the request is marked Complete directly.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				// Parsed becomes Failed before the rethrow, so the object records the failed
				// parse.
				throw; }
			}
		}
		#endregion
}
