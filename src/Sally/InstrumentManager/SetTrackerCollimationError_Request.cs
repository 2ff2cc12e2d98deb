/*
 * Builds the request for function 44 on interface 14, which sends one CollimationError, serialized
 * with the error's own ToBinaryStream and parsed back with Globals.UnPack. Its payload layout is
 * the same as the function 43 reply, which also carries that single value.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region SetTrackerCollimationError
	[Request()]
	internal class SetTrackerCollimationError_Request:Brimeto.Types.Devices.DeviceRequest<SetTrackerCollimationError_Request> {
		private CollimationError error;

		public const Byte Id=44;

		/// <summary>
		/// A fresh CollimationError is the default, so the request can be written before Error is
		/// assigned.
		/// </summary>
		public SetTrackerCollimationError_Request() {
			error =  new CollimationError();
			}
		
		public SetTrackerCollimationError_Request(CollimationError error) {
			this.error = error;
		}
		
		public CollimationError Error{ get { return error; } set{ error = value; } }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 44; } }
		public override string Func_Name { get { return "SetTrackerCollimationError"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			
			try {
				error.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				Globals.UnPack<Brimeto.Sally.InstrumentManager.CollimationError>(reader, out error);
				// Complete follows the single UnPack. If that call throws, Parsed becomes Failed
				// and the exception is rethrown.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
