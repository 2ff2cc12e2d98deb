/*
 * Defines request and response pairs for interface 49: stopping a panorama, estimating one over a
 * rectangular, polygonal or planar frame, and starting a planar-frame panorama. Each pair shares
 * its Func_Id and Func_Name. Each message writes its fields in a fixed order in ToBinaryStream,
 * and ParseBinaryStream reads them back in that same order. Enums go through
 * CalrivoSerializeRoot.WriteEnum and ReadEnum, while composite fields serialize themselves and are
 * read back with Globals.UnPack. The three estimate responses share one layout: a single
 * PanoramaEstimation.
 */
using System;
using System.IO;
using Brimeto.Core;
using Brimeto.Core.FileTransfer;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.Panorama
{
	/// <summary>
	/// The request carries no fields, so its body is empty on the wire. It shares Id 3 with
	/// StopPanorama_Response.
	/// </summary>
	[Request]
	internal class StopPanorama_Request : DeviceRequest<StopPanorama_Request>
	{
		public const Byte Id = 3;
		public StopPanorama_Request()
		{ }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => StopPanorama_Request.Id;

		public override string Func_Name => "StopPanorama";

		/// <summary>
		/// Every message in this file reports interface 49, so only Func_Id tells the messages of
		/// one direction apart.
		/// </summary>
		public override byte Func_InterfaceId => 49;

		/// <summary>
		/// Every message in this file returns zero here.
		/// </summary>
		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		/// <summary>
		/// Nothing is written, because the message has no fields.
		/// </summary>
		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Nothing is read, so parsing always ends Complete unless setting Parsed itself
				// throws.
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// This response is as empty as its request and pairs with it through the shared Id 3 and name.
	/// </summary>
	[Response]
	internal class StopPanorama_Response : DeviceResponse<StopPanorama_Response>
	{
		public const Byte Id = 3;
		public StopPanorama_Response()
		{ }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => StopPanorama_Response.Id;

		public override string Func_Name => "StopPanorama";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		/// <summary>
		/// Writes nothing, which matches the parse below, where nothing is consumed.
		/// </summary>
		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// With no fields to read, parsing always reaches Complete.
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

		/// <summary>
		/// Asks for an estimate over a frame given by two corner angles, plus a resolution and an
		/// overlap. It pairs with the response of the same Id 4.
		/// </summary>
		[Request]
	internal class EstimatePanoramaRectangularFrame_Request : DeviceRequest<EstimatePanoramaRectangularFrame_Request>
	{
		PanoramaResolution resolution;
		SphericalAngle upperLeftCorner;
		SphericalAngle lowerRightCorner;
		TU8 overlap;
		public const Byte Id = 4;
		public EstimatePanoramaRectangularFrame_Request()
		{
			// Casts zero to the enum, so the default is whatever member has value 0, not one
			// picked by name.
			this.resolution = (PanoramaResolution)0;
			this.upperLeftCorner = new SphericalAngle();
			this.lowerRightCorner = new SphericalAngle();
			this.overlap = new TU8();
		}

		/// <summary>
		/// Stores the arguments as given, with no range check on overlap and no check that the
		/// corners are in order.
		/// </summary>
		public EstimatePanoramaRectangularFrame_Request(PanoramaResolution resolution, SphericalAngle upperLeftCorner, SphericalAngle lowerRightCorner, TU8 overlap)
		{
			this.resolution = resolution;
			this.upperLeftCorner = upperLeftCorner;
			this.lowerRightCorner = lowerRightCorner;
			this.overlap = overlap;
		}

		public PanoramaResolution Resolution { get => resolution; set => resolution = value; }
		public SphericalAngle UpperLeftCorner { get => upperLeftCorner; set => upperLeftCorner = value; }
		public SphericalAngle LowerRightCorner { get => lowerRightCorner; set => lowerRightCorner = value; }
		public TU8 Overlap { get => overlap; set => overlap = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => EstimatePanoramaRectangularFrame_Request.Id;

		public override string Func_Name => "EstimatePanoramaRectangularFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				// The enum goes through CalrivoSerializeRoot rather than a raw BinaryWriter call, so
				// the enum's width on the wire is set there; the matching ReadEnum must use the
				// same type.
				CalrivoSerializeRoot.WriteEnum<PanoramaResolution>(this.resolution, writer);
				// The corners go out upper-left first and are read back in that order, so changing
				// the order on one side only would silently swap them.
				this.upperLeftCorner.ToBinaryStream(writer);
				this.lowerRightCorner.ToBinaryStream(writer);
				this.overlap.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		/// <summary>
		/// Reads the fields in exactly the order ToBinaryStream writes them. Fields assigned before
		/// a failure keep their new values even though Parsed becomes Failed.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);
				Globals.UnPack<SphericalAngle>(reader, out this.upperLeftCorner);
				Globals.UnPack<SphericalAngle>(reader, out this.lowerRightCorner);
				Globals.UnPack<TU8>(reader, out this.overlap);
				// Complete is set only after the last field has been read without an exception.
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				// Failed is recorded before rethrowing, so a caller that catches the exception can
				// still inspect the status.
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// The whole payload is one PanoramaEstimation, the same layout the polygonal and planar
	/// estimate responses use.
	/// </summary>
	[Response]
	internal class EstimatePanoramaRectangularFrame_Response : DeviceResponse<EstimatePanoramaRectangularFrame_Response>
	{
				PanoramaEstimation estimation;

				public const Byte Id = 4;
		public EstimatePanoramaRectangularFrame_Response()
		{
			// Gives the field a value, so that ToBinaryStream on a default-constructed response
			// has an object to call.
			this.estimation = new PanoramaEstimation();
		}

		public EstimatePanoramaRectangularFrame_Response(PanoramaEstimation estimation)
		{
			this.estimation = estimation;
		}

		public PanoramaEstimation Estimation { get => this.estimation; set => this.estimation = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => EstimatePanoramaRectangularFrame_Response.Id;

		public override string Func_Name => "EstimatePanoramaRectangularFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				this.estimation.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// The field is replaced wholesale by the unpacked value, not updated in place.
				Globals.UnPack<PanoramaEstimation>(reader, out this.estimation);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Like the rectangular estimate, but the frame is a list of vertices instead of two corners.
	/// The wire order is resolution, vertices, overlap.
	/// </summary>
	[Request]
	internal class EstimatePanoramaPolygonalFrame_Request : DeviceRequest<EstimatePanoramaPolygonalFrame_Request>
	{
		PanoramaResolution resolution;
		TArray<SphericalAngle> vertices;
		TU8 overlap;
		public const Byte Id = 5;
		public EstimatePanoramaPolygonalFrame_Request()
		{
			this.resolution = (PanoramaResolution)0;
			this.vertices = new TArray<SphericalAngle>();
			this.overlap = new TU8();
		}

		public EstimatePanoramaPolygonalFrame_Request(PanoramaResolution resolution, TArray<SphericalAngle> vertices, TU8 overlap)
		{
			this.resolution = resolution;
			this.vertices = vertices;
			this.overlap = overlap;
		}

		public PanoramaResolution Resolution { get => resolution; set => resolution = value; }
		/// <summary>
		/// Converts between TArray and a plain array in both directions through TArray's
		/// user-defined explicit conversions.
		/// </summary>
		public SphericalAngle[] Vertices { get => (SphericalAngle[])vertices; set => vertices = (TArray<SphericalAngle>)value; }
		public TU8 Overlap { get => overlap; set => overlap = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => EstimatePanoramaPolygonalFrame_Request.Id;

		public override string Func_Name => "EstimatePanoramaPolygonalFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				CalrivoSerializeRoot.WriteEnum<PanoramaResolution>(this.resolution, writer);
				// How many vertices the reader later consumes is decided by TArray's own encoding,
				// since nothing else here writes a count.
				this.vertices.ToBinaryStream(writer);
				this.overlap.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);
				// Must stay between the resolution and the overlap to match the write order above.
				Globals.UnPack<TArray<SphericalAngle>>(reader, out this.vertices);
				Globals.UnPack<TU8>(reader, out this.overlap);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Pairs with the polygonal request through Id 5 and carries only the estimate.
	/// </summary>
	[Response]
	internal class EstimatePanoramaPolygonalFrame_Response : DeviceResponse<EstimatePanoramaPolygonalFrame_Response>
	{
				PanoramaEstimation estimation;

				public const Byte Id = 5;
		public EstimatePanoramaPolygonalFrame_Response()
		{
			this.estimation = new PanoramaEstimation();
		}

		public EstimatePanoramaPolygonalFrame_Response(PanoramaEstimation estimation)
		{
			this.estimation = estimation;
		}

		public PanoramaEstimation Estimation { get => this.estimation; set => this.estimation = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => EstimatePanoramaPolygonalFrame_Response.Id;

		public override string Func_Name => "EstimatePanoramaPolygonalFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				this.estimation.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack<PanoramaEstimation>(reader, out this.estimation);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

		/// <summary>
		/// Starts a planar-frame panorama. Its first three fields have the same order and types as
		/// EstimatePanoramaPlanarFrame_Request, followed by an exposure mode.
		/// </summary>
		[Request]
	internal class StartPanoramaPlanarFrame_Request : DeviceRequest<StartPanoramaPlanarFrame_Request>
	{
		PanoramaResolution resolution;
		TArray<SphericalAngle> vertices;
		TU8 overlap;
		ExposureMode exposureMode;
		public const Byte Id = 6;
		public StartPanoramaPlanarFrame_Request()
		{
			this.resolution = (PanoramaResolution)0;
			this.vertices = new TArray<SphericalAngle>();
			this.overlap = new TU8();
			// A default-constructed request uses Auto exposure, unlike resolution, which defaults
			// to the enum's zero value.
			this.exposureMode = ExposureMode.Auto;
		}

		public StartPanoramaPlanarFrame_Request(PanoramaResolution resolution, TArray<SphericalAngle> vertices, TU8 overlap, ExposureMode exposureMode)
		{
			this.resolution = resolution;
			this.vertices = vertices;
			this.overlap = overlap;
			this.exposureMode = exposureMode;
		}

		public PanoramaResolution Resolution { get => resolution; set => resolution = value; }
		public SphericalAngle[] Vertices { get => (SphericalAngle[])vertices; set => vertices = (TArray<SphericalAngle>)value; }
		public TU8 Overlap { get => overlap; set => overlap = value; }
		public ExposureMode ExposureMode { get => exposureMode; set => exposureMode = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => StartPanoramaPlanarFrame_Request.Id;

		public override string Func_Name => "StartPanoramaPlanarFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				CalrivoSerializeRoot.WriteEnum<PanoramaResolution>(this.resolution, writer);
				this.vertices.ToBinaryStream(writer);
				this.overlap.ToBinaryStream(writer);
				// Exposure mode is written last, after the overlap, and ParseBinaryStream reads it
				// last too.
				CalrivoSerializeRoot.WriteEnum<ExposureMode>(this.exposureMode, writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);
				Globals.UnPack<TArray<SphericalAngle>>(reader, out this.vertices);
				Globals.UnPack<TU8>(reader, out this.overlap);
				// Read with the same enum type that was used to write it, so both sides agree on
				// its width.
				this.exposureMode = (ExposureMode)CalrivoSerializeRoot.ReadEnum<ExposureMode>(reader);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// The response identifies the panorama header by a file name and the FileArea it lives in.
	/// </summary>
	[Response]
	internal class StartPanoramaPlanarFrame_Response : DeviceResponse<StartPanoramaPlanarFrame_Response>
	{
				TStringA panoramaHeaderFileName;
		FileArea panoramaHeaderFileArea;

				public const Byte Id = 6;
		public StartPanoramaPlanarFrame_Response()
		{
			this.panoramaHeaderFileName = new TStringA();
			// A default response starts with an empty name and FileArea.None.
			this.panoramaHeaderFileArea = FileArea.None;
		}

		public StartPanoramaPlanarFrame_Response(TStringA panoramaHeaderFileName, FileArea panoramaHeaderFileArea)
		{
			this.panoramaHeaderFileName = panoramaHeaderFileName;
			this.panoramaHeaderFileArea = panoramaHeaderFileArea;
		}

		public TStringA PanoramaHeaderFileName { get => this.panoramaHeaderFileName; set => this.panoramaHeaderFileName = value; }
		public FileArea PanoramaHeaderFileArea { get => this.panoramaHeaderFileArea; set => this.panoramaHeaderFileArea = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => StartPanoramaPlanarFrame_Response.Id;

		public override string Func_Name => "StartPanoramaPlanarFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				this.panoramaHeaderFileName.ToBinaryStream(writer);
				// Name first, then area; the parse below follows the same order.
				CalrivoSerializeRoot.WriteEnum<FileArea>(this.panoramaHeaderFileArea, writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				Globals.UnPack<TStringA>(reader, out this.panoramaHeaderFileName);
				// The enum read follows the string, so the string must be unpacked completely
				// first.
				this.panoramaHeaderFileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

		/// <summary>
		/// Has the same fields and wire order as the polygonal estimate request; only Id 7 and the
		/// name differ.
		/// </summary>
		[Request]
	internal class EstimatePanoramaPlanarFrame_Request : DeviceRequest<EstimatePanoramaPlanarFrame_Request>
	{
		PanoramaResolution resolution;
		TArray<SphericalAngle> vertices;
		TU8 overlap;
		public const Byte Id = 7;
		public EstimatePanoramaPlanarFrame_Request()
		{
			this.resolution = (PanoramaResolution)0;
			this.vertices = new TArray<SphericalAngle>();
			this.overlap = new TU8();
		}

		public EstimatePanoramaPlanarFrame_Request(PanoramaResolution resolution, TArray<SphericalAngle> vertices, TU8 overlap)
		{
			this.resolution = resolution;
			this.vertices = vertices;
			this.overlap = overlap;
		}

		public PanoramaResolution Resolution { get => resolution; set => resolution = value; }
		public SphericalAngle[] Vertices { get => (SphericalAngle[])vertices; set => vertices = (TArray<SphericalAngle>)value; }
		public TU8 Overlap { get => overlap; set => overlap = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => EstimatePanoramaPlanarFrame_Request.Id;

		public override string Func_Name => "EstimatePanoramaPlanarFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				CalrivoSerializeRoot.WriteEnum<PanoramaResolution>(this.resolution, writer);
				this.vertices.ToBinaryStream(writer);
				this.overlap.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				this.resolution = (PanoramaResolution)CalrivoSerializeRoot.ReadEnum<PanoramaResolution>(reader);
				// The vertex list sits between the resolution and the overlap, matching
				// ToBinaryStream.
				Globals.UnPack<TArray<SphericalAngle>>(reader, out this.vertices);
				Globals.UnPack<TU8>(reader, out this.overlap);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}

	/// <summary>
	/// Pairs with the planar estimate request through Id 7 and carries a single PanoramaEstimation.
	/// </summary>
	[Response]
	internal class EstimatePanoramaPlanarFrame_Response : DeviceResponse<EstimatePanoramaPlanarFrame_Response>
	{
				PanoramaEstimation estimation;

				public const Byte Id = 7;
		public EstimatePanoramaPlanarFrame_Response()
		{
			this.estimation = new PanoramaEstimation();
		}

		public EstimatePanoramaPlanarFrame_Response(PanoramaEstimation estimation)
		{
			this.estimation = estimation;
		}

		public PanoramaEstimation Estimation { get => this.estimation; set => this.estimation = value; }

		[System.ComponentModel.DefaultValue(false)]
		public override bool IsInternal => false;

		public override byte Func_Id => EstimatePanoramaPlanarFrame_Response.Id;

		public override string Func_Name => "EstimatePanoramaPlanarFrame";

		public override byte Func_InterfaceId => 49;

		public override TU16 DefaultTimeOut
		{
			get { return (TU16)0; }
		}

		public override void ToBinaryStream (BinaryWriter writer)
		{
			try
			{
				this.estimation.ToBinaryStream(writer);
			}
			catch (Exception) { throw; }
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try
			{
				// Replaces the estimation, then marks the response Complete; on failure, the catch
				// marks it Failed and rethrows.
				Globals.UnPack<PanoramaEstimation>(reader, out this.estimation);
				this.Parsed = ParsedStatus.Complete;
			}

			catch (Exception)
			{
				this.Parsed = ParsedStatus.Failed;
				throw;
			}
		}
	}
}
