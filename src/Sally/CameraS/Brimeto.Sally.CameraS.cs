/*
 * Defines the request and response messages for camera functions on interface 27, each carrying a
 * function number, name, default timeout and its own binary layout. ToBinaryStream writes a
 * message's fields in a fixed order and ParseBinaryStream reads them back in that same order.
 * Parsing sets Parsed to Complete after the last field, or to Failed if any step throws, and then
 * rethrows. Enum fields go through CalrivoSerializeRoot.WriteEnum and ReadEnum; other fields use
 * their own ToBinaryStream and Globals.UnPack. A request and its response share the same Id
 * constant, Func_Id, Func_Name and timeout.
 */
namespace Brimeto.Sally.CameraS
{
	using System;
	using System.IO;
	using System.ComponentModel;
	using Brimeto.Types;
	using Brimeto.Types.Devices;
	using Brimeto.Core;
	using Brimeto.Core.CommonTypes;
	using Brimeto.Core.FileTransfer;
	
	#region Funktionen
	/// <summary>
	/// StartVideo reply whose payload is a TBlob header followed by ImgProperties; both are marked
	/// obsolete along with the class.
	/// </summary>
	[System.Obsolete]
	[Response]
	internal class StartVideo_Response : DeviceResponse<StartVideo_Response>
	{
		/// <summary>
		/// Kept equal to the Func_Id override below, so the two must be changed together.
		/// </summary>
		public const byte Id=2;
		/// <summary>
		/// Fills both fields with empty instances so ToBinaryStream can run on a fresh object
		/// without dereferencing null.
		/// </summary>
		public StartVideo_Response()
		{
			header = new Brimeto.Types.TBlob();
			imgProperties = new ImgProperties();
		}
		/// <summary>
		/// Stores the given objects as they are; if either is null, ToBinaryStream throws a
		/// NullReferenceException when it reaches that field.
		/// </summary>
		public StartVideo_Response( Brimeto.Types.TBlob header, ImgProperties imgProperties)
		{
			this.header = header;
			this.imgProperties = imgProperties;
		}
		/// <summary>
		/// Raw header bytes, written first in the payload.
		/// </summary>
		Brimeto.Types.TBlob header;
		public Brimeto.Types.TBlob Header
		{
			get{return header;}
			set{header = value;}
		}
		ImgProperties imgProperties;
		public ImgProperties ImgProperties
		{
			get{return imgProperties;}
			set{imgProperties = value;}
		}
		#region IBinary Members
		/// <summary>
		/// The attribute is metadata only; the getter returns false whatever the attribute says.
		/// </summary>
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		/// <summary>
		/// Function number 2 within interface 27; together with Func_InterfaceId it identifies
		/// StartVideo.
		/// </summary>
		public override byte Func_Id
		{
		get { return 2; }
		}

		public override string Func_Name
		{
			get { return "StartVideo"; }
		}
		/// <summary>
		/// Every camera message here returns 27, so only Func_Id tells them apart.
		/// </summary>
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		/// <summary>
		/// A new TU16 is built on every read, with a value of 10, the same as most of these
		/// messages.
		/// </summary>
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		/// <summary>
		/// Writes the header before the image properties, and this order is the wire layout that
		/// ParseBinaryStream mirrors.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				header.ToBinaryStream(writer);
				imgProperties.ToBinaryStream(writer);

			}
			catch(Exception){
			  // Rethrows unchanged, keeping the original stack trace; writing never changes
			  // Parsed.
			  throw;
			}
		}

		/// <summary>
		/// Reads fields in the same order ToBinaryStream writes them; swapping two UnPack calls
		/// would misread every following byte.
		/// </summary>
		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				Globals.UnPack(reader, out header);
				Globals.UnPack(reader, out imgProperties);

				// Reached only after every field unpacks, so Complete means the whole payload was
				// consumed.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				// Failed is recorded before rethrowing, so a caller that catches can still check
				// Parsed; if unpacking imgProperties throws, header already holds the newly read
				// value.
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// StopVideo request whose whole payload is one camera id enum.
	/// </summary>
	[Request]
	internal class StopVideo_Request : DeviceRequest<StopVideo_Request>
	{
		public const byte Id=3;
		public StopVideo_Request()
		{
			// A parameterless instance carries IllegalCameraId until CameraId is assigned.
			cameraId = CameraId.IllegalCameraId;
		}
		public StopVideo_Request( CameraId cameraId)
		{
			this.cameraId = cameraId;
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 3; }
		}

		public override string Func_Name
		{
			get { return "StopVideo"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// Encoded by CalrivoSerializeRoot.WriteEnum, and ReadEnum<CameraId> in
				// ParseBinaryStream is its counterpart.
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// ReadEnum returns the value to be cast back to CameraId; an exception here marks
				// the request Failed.
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// StopVideo reply with no payload: ToBinaryStream writes no bytes and parsing reads none.
	/// </summary>
	[Response]
	internal class StopVideo_Response : DeviceResponse<StopVideo_Response>
	{
		public const byte Id=3;
		public StopVideo_Response()
		{
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 3; }
		}

		public override string Func_Name
		{
			get { return "StopVideo"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		/// <summary>
		/// The empty try block means serializing this reply adds nothing to the writer.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// Nothing is read, so the reply is marked Complete as soon as parsing is called.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// ZoomVideo request: a TU32 zoom factor followed by the camera id.
	/// </summary>
	[Request]
	internal class ZoomVideo_Request : DeviceRequest<ZoomVideo_Request>
	{
		public const byte Id=6;
		public ZoomVideo_Request()
		{
			// The default zoom factor is whatever the parameterless TU32 constructor produces.
			zoomFactor = new Brimeto.Types.TU32();
			cameraId = CameraId.IllegalCameraId;
		}
		public ZoomVideo_Request( Brimeto.Types.TU32 zoomFactor, CameraId cameraId)
		{
			this.zoomFactor = zoomFactor;
			this.cameraId = cameraId;
		}
		Brimeto.Types.TU32 zoomFactor;
		public Brimeto.Types.TU32 ZoomFactor
		{
			get{return zoomFactor;}
			set{zoomFactor = value;}
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 6; }
		}

		public override string Func_Name
		{
			get { return "ZoomVideo"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			// Zoom uses a timeout of 2, as ChangeVideoWhiteBalance does, while StartVideo and
			// StopVideo use 10.
			get { return new Brimeto.Types.TU16((ushort)2); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// The zoom factor goes before the camera id, the reverse of CaptureImage_Request,
				// where the camera id comes first.
				zoomFactor.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// Must unpack the TU32 before reading the enum to match the write order.
				Globals.UnPack(reader, out zoomFactor);
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// ZoomVideo reply with no payload; its timeout of 2 matches the request.
	/// </summary>
	[Response]
	internal class ZoomVideo_Response : DeviceResponse<ZoomVideo_Response>
	{
		public const byte Id=6;
		public ZoomVideo_Response()
		{
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 6; }
		}

		public override string Func_Name
		{
			get { return "ZoomVideo"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)2); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// Obsolete request sending a DataRegisterPair array followed by the camera id.
	/// </summary>
	[Request]
	[System.Obsolete]
	internal class Ov5642WriteReg_Request : DeviceRequest<Ov5642WriteReg_Request>
	{
		public const byte Id=8;
		public Ov5642WriteReg_Request()
		{
			// Starts with an empty TArray so serialization of a default instance writes an empty
			// array rather than failing.
			dataRegisterPairs = new Brimeto.Types.TArray<DataRegisterPair>();
			cameraId = CameraId.IllegalCameraId;
		}
		public Ov5642WriteReg_Request( Brimeto.Types.TArray<DataRegisterPair> dataRegisterPairs, CameraId cameraId)
		{
			this.dataRegisterPairs = dataRegisterPairs;
			this.cameraId = cameraId;
		}
		Brimeto.Types.TArray<DataRegisterPair> dataRegisterPairs;
		/// <summary>
		/// Exposes the TArray as a plain DataRegisterPair[] through explicit casts defined by
		/// TArray, in both the getter and the setter.
		/// </summary>
		public DataRegisterPair[] DataRegisterPairs
		{
			get{return (DataRegisterPair[])dataRegisterPairs;}
			set{dataRegisterPairs = (Brimeto.Types.TArray<DataRegisterPair>)value;}
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 8; }
		}

		public override string Func_Name
		{
			get { return "Ov5642WriteReg"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// The array comes first, so where the camera id sits depends on the array's
				// encoded length, and a reader must unpack the whole array before the id.
				dataRegisterPairs.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// Unpacks the array through Globals.UnPack, which also replaces the field with a
				// new TArray instance.
				Globals.UnPack(reader, out dataRegisterPairs);
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// Obsolete WriteReg reply with no payload.
	/// </summary>
	[Response]
	[System.Obsolete]
	internal class Ov5642WriteReg_Response : DeviceResponse<Ov5642WriteReg_Response>
	{
		public const byte Id=8;
		public Ov5642WriteReg_Response()
		{
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 8; }
		}

		public override string Func_Name
		{
			get { return "Ov5642WriteReg"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// Obsolete ReadReg request, with the same layout as the WriteReg request: a pair array then
	/// the camera id, but with function number 9.
	/// </summary>
	[Request]
	[System.Obsolete]
	internal class Ov5642ReadReg_Request : DeviceRequest<Ov5642ReadReg_Request>
	{
		public const byte Id=9;
		public Ov5642ReadReg_Request()
		{
			// An empty array by default, matching the WriteReg request.
			dataRegisterPairs = new Brimeto.Types.TArray<DataRegisterPair>();
			cameraId = CameraId.IllegalCameraId;
		}
		public Ov5642ReadReg_Request( Brimeto.Types.TArray<DataRegisterPair> dataRegisterPairs, CameraId cameraId)
		{
			this.dataRegisterPairs = dataRegisterPairs;
			this.cameraId = cameraId;
		}
		Brimeto.Types.TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			get{return (DataRegisterPair[])dataRegisterPairs;}
			set{dataRegisterPairs = (Brimeto.Types.TArray<DataRegisterPair>)value;}
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 9; }
		}

		public override string Func_Name
		{
			get { return "Ov5642ReadReg"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// The write order matches ParseBinaryStream below, with the array first and the
				// enum second.
				dataRegisterPairs.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				Globals.UnPack(reader, out dataRegisterPairs);
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// ReadReg reply carrying only a DataRegisterPair array; unlike the request, it has no camera
	/// id after the array.
	/// </summary>
	[Response]
	[System.Obsolete]
	internal class Ov5642ReadReg_Response : DeviceResponse<Ov5642ReadReg_Response>
	{
		public const byte Id=9;
		public Ov5642ReadReg_Response()
		{
			// An empty array keeps ToBinaryStream usable on a default instance.
			dataRegisterPairs = new Brimeto.Types.TArray<DataRegisterPair>();
		}
		public Ov5642ReadReg_Response( Brimeto.Types.TArray<DataRegisterPair> dataRegisterPairs)
		{
			this.dataRegisterPairs = dataRegisterPairs;
		}
		Brimeto.Types.TArray<DataRegisterPair> dataRegisterPairs;
		public DataRegisterPair[] DataRegisterPairs
		{
			get{return (DataRegisterPair[])dataRegisterPairs;}
			set{dataRegisterPairs = (Brimeto.Types.TArray<DataRegisterPair>)value;}
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 9; }
		}

		public override string Func_Name
		{
			get { return "Ov5642ReadReg"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// The array is the entire payload of this reply.
				dataRegisterPairs.ToBinaryStream(writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// A failure partway through the array leaves Parsed as Failed and rethrows the
				// exception.
				Globals.UnPack(reader, out dataRegisterPairs);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// Obsolete CaptureImageAuto request; its payload is only the camera id, the same layout as
	/// StopVideo_Request, but with function number 11.
	/// </summary>
	[Request]
	[System.Obsolete]
	internal class CaptureImageAuto_Request : DeviceRequest<CaptureImageAuto_Request>
	{
		public const byte Id=11;
		public CaptureImageAuto_Request()
		{
			cameraId = CameraId.IllegalCameraId;
		}
		public CaptureImageAuto_Request( CameraId cameraId)
		{
			this.cameraId = cameraId;
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 11; }
		}

		public override string Func_Name
		{
			get { return "CaptureImageAuto"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// CaptureImageAuto reply, laid out as image file name, file area enum, image properties, then
	/// exposure settings.
	/// </summary>
	[Response]
	[System.Obsolete]
	internal class CaptureImageAuto_Response : DeviceResponse<CaptureImageAuto_Response>
	{
		public const byte Id=11;
		public CaptureImageAuto_Response()
		{
			// All four fields get non-null defaults, with the file area set to FileArea.None.
			imageFileName = new Brimeto.Types.TStringA();
			fileArea = FileArea.None;
			imgProperties = new ImgProperties();
			exposureSettings = new ExposureSettings();
		}
		/// <summary>
		/// Stores all four arguments directly; a null object field makes ToBinaryStream throw when
		/// it reaches it.
		/// </summary>
		public CaptureImageAuto_Response( Brimeto.Types.TStringA imageFileName, FileArea fileArea,
			ImgProperties imgProperties, ExposureSettings exposureSettings)
		{
			this.imageFileName = imageFileName;
			this.fileArea = fileArea;
			this.imgProperties = imgProperties;
			this.exposureSettings = exposureSettings;
		}
		Brimeto.Types.TStringA imageFileName;
		public Brimeto.Types.TStringA ImageFileName
		{
			get{return imageFileName;}
			set{imageFileName = value;}
		}
		FileArea fileArea;
		public FileArea FileArea
		{
			get{return fileArea;}
			set{fileArea = value;}
		}
		ImgProperties imgProperties;
		public ImgProperties ImgProperties
		{
			get{return imgProperties;}
			set{imgProperties = value;}
		}
		ExposureSettings exposureSettings;
		public ExposureSettings ExposureSettings
		{
			get{return exposureSettings;}
			set{exposureSettings = value;}
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 11; }
		}

		public override string Func_Name
		{
			get { return "CaptureImageAuto"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)10); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				imageFileName.ToBinaryStream(writer);
				// The enum sits between the name string and the image properties, so the string's
				// encoded length decides where it starts.
				CalrivoSerializeRoot.WriteEnum(fileArea, writer);
				imgProperties.ToBinaryStream(writer);
				exposureSettings.ToBinaryStream(writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// The parse order mirrors ToBinaryStream field for field; exposure settings are
				// read last.
				Globals.UnPack(reader, out imageFileName);
				fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack(reader, out imgProperties);
				Globals.UnPack(reader, out exposureSettings);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// Obsolete CaptureImage request: camera id, TSyncTime timestamp, signed brightness, unsigned
	/// sharpness, and white balance type.
	/// </summary>
	[Request]
	[System.Obsolete]
	internal class CaptureImage_Request : DeviceRequest<CaptureImage_Request>
	{
		public const byte Id=4;
		public CaptureImage_Request()
		{
			cameraId = CameraId.IllegalCameraId;
			timeStamp = new Brimeto.Core.CommonTypes.TSyncTime();
			// Brightness is a signed TS16 and sharpness an unsigned TU16, and both start at zero.
			brightness = new Brimeto.Types.TS16((short)0);
			sharpness = new Brimeto.Types.TU16((ushort)0);
			// White balance defaults to WhiteBalanceType.Automatic, as it does in the video white
			// balance request.
			whiteBalanceType = WhiteBalanceType.Automatic;
		}
		public CaptureImage_Request( CameraId cameraId, Brimeto.Core.CommonTypes.TSyncTime timeStamp,
			Brimeto.Types.TS16 brightness, Brimeto.Types.TU16 sharpness, WhiteBalanceType whiteBalanceType)
		{
			this.cameraId = cameraId;
			this.timeStamp = timeStamp;
			this.brightness = brightness;
			this.sharpness = sharpness;
			this.whiteBalanceType = whiteBalanceType;
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}
		Brimeto.Core.CommonTypes.TSyncTime timeStamp;
		public Brimeto.Core.CommonTypes.TSyncTime TimeStamp
		{
			get{return timeStamp;}
			set{timeStamp = value;}
		}
		Brimeto.Types.TS16 brightness;
		public Brimeto.Types.TS16 Brightness
		{
			get{return brightness;}
			set{brightness = value;}
		}
		Brimeto.Types.TU16 sharpness;
		public Brimeto.Types.TU16 Sharpness
		{
			get{return sharpness;}
			set{sharpness = value;}
		}
		WhiteBalanceType whiteBalanceType;
		public WhiteBalanceType WhiteBalanceType
		{
			get{return whiteBalanceType;}
			set{whiteBalanceType = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 4; }
		}

		public override string Func_Name
		{
			get { return "CaptureImage"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			// At 60, this is the longest default timeout of these messages; the others use 10 or
			// 2.
			get { return new Brimeto.Types.TU16((ushort)60); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// Wire order: camera id enum, timestamp, brightness, sharpness, white balance
				// enum, with two enums framing three value fields.
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);
				timeStamp.ToBinaryStream(writer);
				brightness.ToBinaryStream(writer);
				sharpness.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum(whiteBalanceType, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// Reads the five fields in write order; a failure at sharpness leaves the camera
				// id, timestamp and brightness already overwritten.
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out timeStamp);
				Globals.UnPack(reader, out brightness);
				Globals.UnPack(reader, out sharpness);
				whiteBalanceType = (WhiteBalanceType)CalrivoSerializeRoot.ReadEnum<WhiteBalanceType>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// Obsolete CaptureImage reply with the same first three fields, in the same order, as
	/// CaptureImageAuto_Response but without ExposureSettings.
	/// </summary>
	[Response]
	[System.Obsolete]
	internal class CaptureImage_Response : DeviceResponse<CaptureImage_Response>
	{
		public const byte Id=4;
		public CaptureImage_Response()
		{
			imageFileName = new Brimeto.Types.TStringA();
			// Defaults match CaptureImageAuto_Response: an empty name, FileArea.None, and new
			// image properties.
			fileArea = FileArea.None;
			imgProperties = new ImgProperties();
		}
		public CaptureImage_Response( Brimeto.Types.TStringA imageFileName, FileArea fileArea, ImgProperties imgProperties)
		{
			this.imageFileName = imageFileName;
			this.fileArea = fileArea;
			this.imgProperties = imgProperties;
		}
		Brimeto.Types.TStringA imageFileName;
		public Brimeto.Types.TStringA ImageFileName
		{
			get{return imageFileName;}
			set{imageFileName = value;}
		}
		FileArea fileArea;
		public FileArea FileArea
		{
			get{return fileArea;}
			set{fileArea = value;}
		}
		ImgProperties imgProperties;
		public ImgProperties ImgProperties
		{
			get{return imgProperties;}
			set{imgProperties = value;}
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 4; }
		}

		public override string Func_Name
		{
			get { return "CaptureImage"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)60); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// Name, then file area, then image properties, the same prefix that
				// CaptureImageAuto_Response writes.
				imageFileName.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum(fileArea, writer);
				imgProperties.ToBinaryStream(writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				Globals.UnPack(reader, out imageFileName);
				fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				// ImgProperties is the last field here, so parsing stops after it.
				Globals.UnPack(reader, out imgProperties);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// ChangeVideoWhiteBalance request: two enums, the camera id then the white balance type.
	/// </summary>
	[Request]
	internal class ChangeVideoWhiteBalance_Request : DeviceRequest<ChangeVideoWhiteBalance_Request>
	{
		public const byte Id=5;
		public ChangeVideoWhiteBalance_Request()
		{
			cameraId = CameraId.IllegalCameraId;
			// Automatic white balance is the default, so a parameterless instance requests
			// automatic mode on IllegalCameraId until its properties are set.
			whiteBalanceType = WhiteBalanceType.Automatic;
		}
		public ChangeVideoWhiteBalance_Request( CameraId cameraId, WhiteBalanceType whiteBalanceType)
		{
			this.cameraId = cameraId;
			this.whiteBalanceType = whiteBalanceType;
		}
		CameraId cameraId;
		public CameraId CameraId
		{
			get{return cameraId;}
			set{cameraId = value;}
		}
		WhiteBalanceType whiteBalanceType;
		public WhiteBalanceType WhiteBalanceType
		{
			get{return whiteBalanceType;}
			set{whiteBalanceType = value;}
		}

		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 5; }
		}

		public override string Func_Name
		{
			get { return "ChangeVideoWhiteBalance"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			// Shares the short timeout of 2 with the zoom messages.
			get { return new Brimeto.Types.TU16((ushort)2); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			try{
				// Both values go through WriteEnum, in the order that ParseBinaryStream reads them
				// back.
				CalrivoSerializeRoot.WriteEnum(cameraId, writer);
				CalrivoSerializeRoot.WriteEnum(whiteBalanceType, writer);

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				// Reading the white balance type second matches the write order; reversing the two
				// reads would cast each value to the wrong enum type.
				whiteBalanceType = (WhiteBalanceType)CalrivoSerializeRoot.ReadEnum<WhiteBalanceType>(reader);

				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	/// <summary>
	/// ChangeVideoWhiteBalance reply with no payload.
	/// </summary>
	[Response]
	internal class ChangeVideoWhiteBalance_Response : DeviceResponse<ChangeVideoWhiteBalance_Response>
	{
		public const byte Id=5;
		public ChangeVideoWhiteBalance_Response()
		{
		}
		#region IBinary Members
		[DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

		public override byte Func_Id
		{
		get { return 5; }
		}

		public override string Func_Name
		{
			get { return "ChangeVideoWhiteBalance"; }
		}
		public override byte Func_InterfaceId
		{
			get { return 27; }
		}
		public override TU16 DefaultTimeOut
		{
			get { return new Brimeto.Types.TU16((ushort)2); }
		}

		public override void ToBinaryStream(BinaryWriter writer)
		{
			// Serializing this reply writes no bytes.
			try{

			}
			catch(Exception){
			  throw;
			}
		}

		public override void ParseBinaryStream(BinaryReader reader, int count)
		{
			try{
				// With no payload, parsing marks the reply Complete at once.
				Parsed = ParsedStatus.Complete;
			}
			catch(Exception){
				Parsed = ParsedStatus.Failed;
				throw;
			}
		}
		#endregion
	}
	#endregion
}
