/*
 * Defines the Obsolete request for function 47 on interface 14, which describes a rectangular
 * panorama frame by a resolution and two SphericalAngle corners. ToBinaryStream writes the
 * resolution through CalrivoSerializeRoot.WriteEnum and then each corner's own encoding, and
 * ParseBinaryStream reads the same three values in the same order.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StartPanoramaRectangularFrame
	[Obsolete]
	[Request()]
	internal class StartPanoramaRectangularFrame_Request:Brimeto.Types.Devices.DeviceRequest<StartPanoramaRectangularFrame_Request> {
		private PanoramaResolution resolution;
		private SphericalAngle upperLeftCorner;
		private SphericalAngle lowerRightCorner;

		public const Byte Id=47;

		/// <summary>
		/// Defaults the resolution to _Undefined and both corners to new SphericalAngle values, so
		/// the request can be serialized before it is filled.
		/// </summary>
		public StartPanoramaRectangularFrame_Request() {
			resolution = PanoramaResolution._Undefined;
			upperLeftCorner =  new SphericalAngle();
			lowerRightCorner =  new SphericalAngle();
			}
		
		/// <summary>
		/// Corners are stored as passed; nothing checks that the upper-left corner actually lies
		/// above or to the left of the lower-right one.
		/// </summary>
		public StartPanoramaRectangularFrame_Request(PanoramaResolution resolution, SphericalAngle upperLeftCorner, SphericalAngle lowerRightCorner) {
			this.resolution = resolution;
			this.upperLeftCorner = upperLeftCorner;
			this.lowerRightCorner = lowerRightCorner;
		}
		
		public PanoramaResolution Resolution{ get { return resolution; } set{ resolution = value; } }

		public SphericalAngle UpperLeftCorner{ get { return upperLeftCorner; } set{ upperLeftCorner = value; } }

		public SphericalAngle LowerRightCorner{ get { return lowerRightCorner; } set{ lowerRightCorner = value; } }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 47; } }
		public override string Func_Name { get { return "StartPanoramaRectangularFrame"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		/// <summary>
		/// Order on the wire is resolution, upper-left corner, then lower-right corner. Swapping
		/// the two corner writes would swap the corners when parsed back by ParseBinaryStream, with
		/// no error raised.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer) {		
			try {
				CalrivoSerializeRoot.WriteEnum<PanoramaResolution>(this.resolution, writer);			
				} catch(Exception) { throw; } 		
				try {
				this.upperLeftCorner.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
				try {
				this.lowerRightCorner.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				// The result of ReadEnum is cast back to PanoramaResolution. If any of the three
				// reads throws, Parsed is set to Failed and the exception is rethrown, while
				// values already read stay in place.
				this.resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);
				Globals.UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out upperLeftCorner);
				Globals.UnPack<Brimeto.Sally.InstrumentManager.SphericalAngle>(reader, out lowerRightCorner);
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
