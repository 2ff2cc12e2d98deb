/*
 * Defines the field-less reply to function 50 on interface 14, matching the search request by id,
 * name and interface number. Both conversion methods leave the stream untouched.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StartSearchAbsolute
	[Response()]
	internal class StartSearchAbsolute_Response:Brimeto.Types.Devices.DeviceResponse<StartSearchAbsolute_Response> {
		public const Byte Id=50;

		public StartSearchAbsolute_Response() {
			}
		
				
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 50; } }
		public override string Func_Name { get { return "StartSearchAbsolute"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// No bytes are consumed before the reply is marked Complete.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
