/*
 * Carries the parameters for starting a scan over a rectangular frame defined by two corner
 * angles. Its fields, defaults and byte layout match the rectangular scan-time estimate request,
 * and only the function number differs, 5 here instead of 14. Writes go resolution, point format,
 * upper-left, lower-right, and reads must follow the same sequence. Parsing ends with Parsed as
 * Complete, or as Failed with the exception rethrown.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
	[Request]
	internal class StartScanRectangularFrameAngularResolution_Request : DeviceRequest<StartScanRectangularFrameAngularResolution_Request>
	{
		private AngularScanResolution resolution;

		private ScanPointFormat pointFormat;

		private SphericalAngle upperLeftCorner;

		private SphericalAngle lowerRightCorner;

		/// <summary>
		/// Function 5, which differs from the estimate request's 14 even though the two payloads
		/// are laid out identically.
		/// </summary>
		public const byte Id = 5;

		[DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => 5;

		public override string Func_Name => "StartScanRectangularFrameAngularResolution";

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
		/// Same timeout of 5 as the estimate request and the polygonal start request.
		/// </summary>
		public override TU16 DefaultTimeOut => (TU16)5;

		public StartScanRectangularFrameAngularResolution_Request()
		{
			resolution = AngularScanResolution.FullCircle;
			// Defaults mirror the estimate request: FullCircle, X, and default-constructed
			// corners.
			pointFormat = ScanPointFormat.X;
			upperLeftCorner = new SphericalAngle();
			lowerRightCorner = new SphericalAngle();
		}

		public StartScanRectangularFrameAngularResolution_Request(AngularScanResolution resolution, ScanPointFormat pointFormat, SphericalAngle upperLeftCorner, SphericalAngle lowerRightCorner)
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
				// Corner order on the wire: upper-left first, then lower-right, matching the two
				// UnPack calls below.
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
				// Enums are read first because ToBinaryStream writes them first; reordering either
				// side changes how the bytes are interpreted.
				resolution = (AngularScanResolution)CalrivoSerializeRoot.ReadEnum<AngularScanResolution>(reader);
				pointFormat = (ScanPointFormat)CalrivoSerializeRoot.ReadEnum<ScanPointFormat>(reader);
				Globals.UnPack(reader, out upperLeftCorner);
				Globals.UnPack(reader, out lowerRightCorner);
				// Reached only when all four reads return without throwing.
				Parsed = ParsedStatus.Complete;
			}
			catch (Exception)
			{
				// Marks the message as failed and then rethrows the same exception.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
