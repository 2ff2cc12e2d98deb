/*
 * Defines the Obsolete request for function 48 on interface 14, which carries a panorama
 * resolution and a list of vertex angles. The payload is the enum written by
 * CalrivoSerializeRoot.WriteEnum followed by the TArray's own encoding, and parsing reads them
 * back in that order.
 */
using System;
using System.IO;

using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager {
	#region StartPanoramaPolygonalFrame
	[Obsolete]
	[Request()]
	internal class StartPanoramaPolygonalFrame_Request:Brimeto.Types.Devices.DeviceRequest<StartPanoramaPolygonalFrame_Request> {
		private PanoramaResolution resolution;
		private TArray<SphericalAngle> vertices;

		public const Byte Id=48;

		/// <summary>
		/// Resolution starts as _Undefined and the vertex list as a new TArray, so a request that
		/// has not been filled can still be serialized.
		/// </summary>
		public StartPanoramaPolygonalFrame_Request() {
			resolution = PanoramaResolution._Undefined;
			vertices =  new TArray<Brimeto.Sally.InstrumentManager.SphericalAngle>();
			}
		
		public StartPanoramaPolygonalFrame_Request(PanoramaResolution resolution, TArray<SphericalAngle> vertices) {
			this.resolution = resolution;
			this.vertices = vertices;
		}
		
		public PanoramaResolution Resolution{ get { return resolution; } set{ resolution = value; } }

		/// <summary>
		/// Exposes the TArray as a plain SphericalAngle array through explicit casts in both
		/// directions, so callers never handle the TArray type.
		/// </summary>
		public SphericalAngle[] Vertices{ get { return (SphericalAngle[])vertices; } set{ vertices = (TArray<SphericalAngle>)value;} }
					
		[DefaultValue(false)]
		public override Boolean IsInternal { get { return false; } }
		
		public override Byte Func_Id { get { return 48; } }
		public override string Func_Name { get { return "StartPanoramaPolygonalFrame"; } }
		public override Byte Func_InterfaceId { get { return 14; } }
		public override Brimeto.Types.TU16 DefaultTimeOut { get { return (Brimeto.Types.TU16)0; } }
		public override void ToBinaryStream(BinaryWriter writer) {		
			try {
				// The resolution is written first because ParseBinaryStream expects the enum
				// before the vertex list.
				CalrivoSerializeRoot.WriteEnum<PanoramaResolution>(this.resolution, writer);			
				} catch(Exception) { throw; } 		
				try {
				this.vertices.ToBinaryStream(writer);	
				} catch(Exception) { throw; } 		
			}
		
		public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
			try {
				this.resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);
				// The type argument of UnPack is inferred from the out field, here
				// TArray<SphericalAngle>. This read must follow ReadEnum, because the vertices
				// come after the resolution in the stream.
				Globals.UnPack(reader, out vertices);
				this.Parsed = ParsedStatus.Complete;
				}
			catch(Exception) { this.Parsed = ParsedStatus.Failed;
				throw; }
			}
		}
		#endregion
}
