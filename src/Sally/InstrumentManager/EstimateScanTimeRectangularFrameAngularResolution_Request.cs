/*
 * Carries the parameters of a scan-time estimate for a rectangular frame: an angular resolution, a
 * point format and two corner angles. ToBinaryStream writes two enums, then the upper-left corner,
 * then the lower-right corner. ParseBinaryStream reads them back in the same order, so the two
 * methods must always change together. Parsing sets Parsed to Complete only after every read
 * succeeds; otherwise it sets Failed and rethrows the exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Request]
	internal class EstimateScanTimeRectangularFrameAngularResolution_Request : DeviceRequest<EstimateScanTimeRectangularFrameAngularResolution_Request>
	{
		/// <summary>
		/// First field on the wire, written through the shared enum writer before the point format.
		/// </summary>
		private AngularScanResolution resolution;

		private ScanPointFormat pointFormat;

		/// <summary>
		/// Written and read before lowerRightCorner; the field order here does not matter, but the
		/// stream order does.
		/// </summary>
		private SphericalAngle upperLeftCorner;

		private SphericalAngle lowerRightCorner;

		public const byte Id = 14;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 14;

		public override string Func_Name => "EstimateScanTimeRectangularFrameAngularResolution";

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

		public SphericalAngle UpperLeftCorner
		{
			get
			{
				return upperLeftCorner;
			}
			set
			{
				upperLeftCorner = value;
			}
		}

		public SphericalAngle LowerRightCorner
		{
			get
			{
				return lowerRightCorner;
			}
			set
			{
				lowerRightCorner = value;
			}
		}

		/// <summary>
		/// Same timeout value, 5, as the matching response class.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)5;

		public EstimateScanTimeRectangularFrameAngularResolution_Request()
		{
			// Without arguments the request is still complete: FullCircle resolution, format X and
			// two default-constructed corners.
			resolution = AngularScanResolution.FullCircle;
			pointFormat = ScanPointFormat.X;
			upperLeftCorner = new SphericalAngle();
			lowerRightCorner = new SphericalAngle();
		}

		public EstimateScanTimeRectangularFrameAngularResolution_Request(AngularScanResolution resolution, ScanPointFormat pointFormat, SphericalAngle upperLeftCorner, SphericalAngle lowerRightCorner)
		{
			this.resolution = resolution;
			this.pointFormat = pointFormat;
			this.upperLeftCorner = upperLeftCorner;
			this.lowerRightCorner = lowerRightCorner;
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try
			{
				CalrivoSerializeRoot.WriteEnum<AngularScanResolution>(resolution, writer);
				CalrivoSerializeRoot.WriteEnum<ScanPointFormat>(pointFormat, writer);
				// If these two writes are swapped without swapping the two UnPack calls below, the
				// corners are exchanged on the other side.
				upperLeftCorner.ToBinaryStream(writer);
				lowerRightCorner.ToBinaryStream(writer);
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
				Globals.UnPack(reader, out upperLeftCorner);
				Globals.UnPack(reader, out lowerRightCorner);
				// Reached only when all four reads return. If a later read throws, fields already
				// assigned keep their new values.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Failed is set before the exception propagates, so a caller that catches it can
				// still inspect Parsed.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
