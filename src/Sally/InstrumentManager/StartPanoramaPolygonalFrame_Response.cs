/*
 * Defines the Obsolete, field-less reply to function 48 on interface 14, matching the polygonal
 * frame request by id, name and interface number. It writes no bytes and parses none.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StartPanoramaPolygonalFrame
	[Obsolete]
	[Response()]
	internal class StartPanoramaPolygonalFrame_Response:Brimeto.Types.Devices.DeviceResponse<StartPanoramaPolygonalFrame_Response> {
		public const Byte Id=48;

		public StartPanoramaPolygonalFrame_Response() {
			}
		
				
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 48; } }
		public override string Func_Name { get { return "StartPanoramaPolygonalFrame"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Parsing consists only of marking the reply Complete.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
