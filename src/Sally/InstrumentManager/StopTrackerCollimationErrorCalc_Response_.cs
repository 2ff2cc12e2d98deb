/*
 * Defines the field-less reply to function 42 on interface 14, which shares its id, name and
 * interface number with the request of the same name. Serializing writes nothing and parsing reads
 * nothing.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StopTrackerCollimationErrorCalc
	[Response()]
	internal class StopTrackerCollimationErrorCalc_Response:Brimeto.Types.Devices.DeviceResponse<StopTrackerCollimationErrorCalc_Response> {
		public const Byte Id=42;

		public StopTrackerCollimationErrorCalc_Response() {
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
				// With no fields to read, the reply is marked Complete at once.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				// Parsed is set to Failed before the exception goes on to the caller.
				throw; }
			}
		}
		#endregion
}
