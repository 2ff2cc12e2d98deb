/*
 * Describes the Obsolete request for function 49 on interface 14. It has no fields, so
 * ToBinaryStream emits nothing and ParseBinaryStream only sets Parsed.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StopPanorama
	[Obsolete]
	[Request()]
	internal class StopPanorama_Request:Brimeto.Types.Devices.DeviceRequest<StopPanorama_Request> {
		public const Byte Id=49;

		public StopPanorama_Request() {
			}
		
		
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 49; } }
		public override string Func_Name { get { return "StopPanorama"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Marks the request Complete without reading from the stream.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
