/*
 * Builds the request for function 50 on interface 14, which bounds a search by two SphericalAngle
 * corners, top-left and bottom-right. Both corners are serialized through their own ToBinaryStream
 * and parsed back with Globals.UnPack in the same order, so the payload is the two angle encodings
 * back to back.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StartSearchAbsolute
	[Request()]
	internal class StartSearchAbsolute_Request:Brimeto.Types.Devices.DeviceRequest<StartSearchAbsolute_Request> {
		private SphericalAngle topLeft;
		private SphericalAngle bottomRight;

		public const Byte Id=50;

		/// <summary>
		/// Gives both corners default SphericalAngle values, so a request that has not been filled
		/// still has objects to write.
		/// </summary>
		public StartSearchAbsolute_Request() {
			topLeft =  new SphericalAngle();
			bottomRight =  new SphericalAngle();
			}
		
		/// <summary>
		/// Stores the corners without comparing them, so an inverted box is passed on as given.
		/// </summary>
		public StartSearchAbsolute_Request(SphericalAngle topLeft, SphericalAngle bottomRight) {
			this.topLeft = topLeft;
			this.bottomRight = bottomRight;
		}
		
		public SphericalAngle TopLeft{ get { return topLeft; } set{ topLeft = value; } }

		public SphericalAngle BottomRight{ get { return bottomRight; } set{ bottomRight = value; } }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 50; } }
		public override string Func_Name { get { return "StartSearchAbsolute"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {
			
			try {
				topLeft.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				bottomRight.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				Globals.UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out topLeft);
				Globals.UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out bottomRight);
				// Set only once both corners have been read. An exception during the second read
				// leaves topLeft already replaced and the status Failed.
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
