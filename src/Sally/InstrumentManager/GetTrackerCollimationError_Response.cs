/*
 * Carries the single CollimationError returned by function 43 on interface 14. It is written with
 * the error's own ToBinaryStream and read back with Globals.UnPack, so the reply payload is
 * exactly one encoded CollimationError.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region GetTrackerCollimationError
	[Response()]
	internal class GetTrackerCollimationError_Response:Brimeto.Types.Devices.DeviceResponse<GetTrackerCollimationError_Response> {
		private CollimationError error;

		public const Byte Id=43;

		/// <summary>
		/// Starts with a new CollimationError, so serializing a response that has not been filled
		/// still has an object to write.
		/// </summary>
		public GetTrackerCollimationError_Response() {
			error =  new CollimationError();
			}
		
		public GetTrackerCollimationError_Response(CollimationError error) {
			this.error = error;
		}
		
		public CollimationError Error{ get { return error; } set{ error = value; } }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 43; } }
		public override string Func_Name { get { return "GetTrackerCollimationError"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			
			try {
				error.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// Complete is set only after the error has been read. If UnPack throws, Parsed
				// becomes Failed and the exception is rethrown.
				Globals.UnPack<Brimeto.Sally.InstrumentManager.CollimationError>(reader, out error);
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
