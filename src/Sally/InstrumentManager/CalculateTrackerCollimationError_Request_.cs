/*
 * Describes the payload-free request for function 41 on interface 14. ToBinaryStream writes no
 * bytes and ParseBinaryStream reads none, so the message is identified only by its id, name and
 * interface values.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region CalculateTrackerCollimationError
	[Request()]
	internal class CalculateTrackerCollimationError_Request:Brimeto.Types.Devices.DeviceRequest<CalculateTrackerCollimationError_Request> {
		public const Byte Id=41;

		public CalculateTrackerCollimationError_Request() {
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
				// There is nothing to read, so parsing marks the request Complete without touching
				// the reader.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				// Parsed is set to Failed before the rethrow, so the object itself records that
				// the parse did not finish.
				throw; }
			}
		}
		#endregion
}
