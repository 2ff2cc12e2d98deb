/*
 * Describes the argument-free request for function 43 on interface 14. The CollimationError itself
 * travels in the matching reply, so this message has an empty payload in both directions of
 * conversion.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region GetTrackerCollimationError
	[Request()]
	internal class GetTrackerCollimationError_Request:Brimeto.Types.Devices.DeviceRequest<GetTrackerCollimationError_Request> {
		public const Byte Id=43;

		public GetTrackerCollimationError_Request() {
			}
		
		
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 43; } }
		public override string Func_Name { get { return "GetTrackerCollimationError"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// No bytes are read, so parsing ends here with the status Complete.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
