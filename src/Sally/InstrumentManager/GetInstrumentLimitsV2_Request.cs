/*
 * Describes the request for function 46 on interface 14, which carries no arguments. The six
 * limits come back in the reply class of the same name, so this side writes and reads no bytes.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region GetInstrumentLimitsV2
	[Request()]
	internal class GetInstrumentLimitsV2_Request:Brimeto.Types.Devices.DeviceRequest<GetInstrumentLimitsV2_Request> {
		public const Byte Id=46;

		public GetInstrumentLimitsV2_Request() {
			}
		
		
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 46; } }
		public override string Func_Name { get { return "GetInstrumentLimitsV2"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Nothing comes before this assignment, so the request is marked Complete without
				// reading.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
