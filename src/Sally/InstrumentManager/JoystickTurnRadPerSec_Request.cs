/*
 * Builds the request for function 45 on interface 14, which carries two TD64 speeds, horizontal
 * then vertical, and converts them to and from a binary stream.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region JoystickTurnRadPerSec
	[Request()]
	internal class JoystickTurnRadPerSec_Request:Brimeto.Types.Devices.DeviceRequest<JoystickTurnRadPerSec_Request> {
		private TD64 hSpeed;
		private TD64 vSpeed;

		public const Byte Id=45;

		/// <summary>
		/// Both speeds default to fresh TD64 values, so the request can be serialized before either
		/// speed is assigned.
		/// </summary>
		public JoystickTurnRadPerSec_Request() {
			hSpeed =  new TD64();
			vSpeed =  new TD64();
			}
		
		/// <summary>
		/// Takes both speeds as given; no sign or range check is made here.
		/// </summary>
		public JoystickTurnRadPerSec_Request(TD64 hSpeed, TD64 vSpeed) {
			this.hSpeed = hSpeed;
			this.vSpeed = vSpeed;
		}
		
		public TD64 HSpeed{ get { return hSpeed; } set{ hSpeed = value; } }

		public TD64 VSpeed{ get { return vSpeed; } set{ vSpeed = value; } }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 45; } }
		public override string Func_Name { get { return "JoystickTurnRadPerSec"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		/// <summary>
		/// HSpeed is written before VSpeed and ParseBinaryStream reads them in that order, so the
		/// payload is the two TD64 encodings back to back.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) {
			
			try {
				hSpeed.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				vSpeed.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				Globals.UnPack<Brimeto.Types.TD64>(reader, out hSpeed);
				Globals.UnPack<Brimeto.Types.TD64>(reader, out vSpeed);
				// Reached only after both speeds have been read. A failure on the second read
				// leaves hSpeed already replaced and sets Parsed to Failed.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
