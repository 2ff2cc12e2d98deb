/*
 * Defines the field-less reply to function 41 on interface 14, with the same id, name and
 * interface number as the request of the same name. Because it has no fields, serializing it
 * writes nothing.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region CalculateTrackerCollimationError
	[Response()]
	internal class CalculateTrackerCollimationError_Response:Brimeto.Types.Devices.DeviceResponse<CalculateTrackerCollimationError_Response> {
		public const Byte Id=41;

		public CalculateTrackerCollimationError_Response() {
			}
		
				
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 41; } }
		public override string Func_Name { get { return "CalculateTrackerCollimationError"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Parsing consumes no bytes from the reader and reports Complete straight away.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
