/*
 * Carries the parameters for starting a scan inside a polygonal frame: resolution, point format
 * and a list of vertex angles. ToBinaryStream writes the two enums and then the vertex array.
 * ParseBinaryStream reads them back in the same order. Parsed ends as Complete only when the
 * vertices unpack without an exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Request]
	internal class StartScanPolygonalFrameAngularResolution_Request : DeviceRequest<StartScanPolygonalFrameAngularResolution_Request>
	{
		private AngularScanResolution resolution;

		private ScanPointFormat pointFormat;

		/// <summary>
		/// Stored as TArray and exposed as a plain SphericalAngle array by the Vertices property
		/// below, so the two types convert to each other.
		/// </summary>
		private TArray<SphericalAngle> vertices;

		public const byte Id = 17;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 17;

		public override string Func_Name => "StartScanPolygonalFrameAngularResolution";

		public override byte Func_InterfaceId => 14;

		public AngularScanResolution Resolution
		{
			get
			{
				return resolution;
			}
			set
			{
				resolution = value;
			}
		}

		public ScanPointFormat PointFormat
		{
			get
			{
				return pointFormat;
			}
			set
			{
				pointFormat = value;
			}
		}

		/// <summary>
		/// Assignment converts a SphericalAngle array to the stored TArray type; the getter
		/// converts it back.
		/// </summary>
		public SphericalAngle[] Vertices
		{
			get
			{
				return vertices;
			}
			set
			{
				vertices = value;
			}
		}

		/// <summary>
		/// Timeout of 5, the same as the rectangular start and estimate requests.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)5;

		public StartScanPolygonalFrameAngularResolution_Request()
		{
			resolution = AngularScanResolution.FullCircle;
			pointFormat = ScanPointFormat.X;
			// Defaults to an empty vertex array, so serialization works even when no vertices are
			// set.
			vertices = new TArray<SphericalAngle>();
		}

		public StartScanPolygonalFrameAngularResolution_Request(AngularScanResolution resolution, ScanPointFormat pointFormat, TArray<SphericalAngle> vertices)
		{
			this.resolution = resolution;
			this.pointFormat = pointFormat;
			this.vertices = vertices;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				CalrivoSerializeRoot.WriteEnum<AngularScanResolution>(resolution, writer);
				CalrivoSerializeRoot.WriteEnum<ScanPointFormat>(pointFormat, writer);
				// The array writes itself after the two enums, so a reader must consume both enums
				// before it reaches the vertices.
				vertices.ToBinaryStream(writer);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				resolution = (AngularScanResolution)CalrivoSerializeRoot.ReadEnum<AngularScanResolution>(reader);
				pointFormat = (ScanPointFormat)CalrivoSerializeRoot.ReadEnum<ScanPointFormat>(reader);
				// Vertices are read last; a truncated array throws here after resolution and
				// pointFormat have already been replaced.
				Globals.UnPack(reader, out vertices);
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
