/*
 * Defines the camera interface's message classes. Client events ask the device for video frames or
 * report which frame arrived last. Device events carry one fragment of a frame back. Two obsolete
 * requests cover manual image capture, with its response, and starting video. Each class keeps
 * plain fields behind get/set properties and names itself to the protocol layer through Func_Id,
 * Func_Name and Func_InterfaceId, which is 27 for every class here. ToBinaryStream writes the
 * fields in a fixed order and ParseBinaryStream reads them back in that same order, so the two
 * must always change together and stay in step with the peer that reads or writes the bytes.
 */
using System;
using System.Linq;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Core.XnpProtocol;
using System.IO;
using System.ComponentModel;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Sally.CameraS
{
/// <summary>
/// Client event asking for one video frame from a camera at a given quality and compression type.
/// VideoFrame3_Event carries a matching issueFrameId field, through which replies can be tied back
/// to this request.
/// </summary>
[ClientEvent]
internal class IssueVideoFrame3_Event : DeviceEventFromClient<IssueVideoFrame3_Event> 
{
	/// <summary>
	/// Function id 5. Among the events in this file the ids run from 5 to 9, and the two requests
	/// use 1 and 2, all under interface 27.
	/// </summary>
	public const Byte Id = 5;
        
	/// <summary>
	/// The range in the note below is not checked in this class; whatever value is set is written
	/// to the stream as it stands.
	/// </summary>
	private TU8 quality;                                
	// desired quality from 10 to 50
	
    private FrameCompressionType compressionType;       
	// requested compression type
	
    private CameraId cameraId;                          
	// Camera Id
	
    private TU32 issueFrameId;                          
	// Issue Frame Id = uniquie counter of frame request at PC client = identifiès frame request packet


    public IssueVideoFrame3_Event()
    {
		// Fills every field with a freshly built value so the instance can be parsed into or
		// filled through properties. IllegalCameraId marks that no camera has been chosen yet.
		quality = new TU8();
        compressionType = FrameCompressionType.Interframe;
        cameraId = CameraId.IllegalCameraId;
        issueFrameId = new TU32();
    }

    /// <summary>
    /// Assigns each argument directly, with no validation of the quality range or the camera id.
    /// </summary>
    public IssueVideoFrame3_Event(TU8 quality, FrameCompressionType compressionType, CameraId cameraId, TU32 issueFrameId)
    {
		this.quality = quality;
        this.compressionType = compressionType;
        this.cameraId = cameraId;
        this.issueFrameId = issueFrameId;
    }


    #region Properties


    public TU8 Quality
    {
        set { this.quality = value; }
        get { return this.quality; }
    }

    public FrameCompressionType CompressionType
    {
        set { this.compressionType = value; }
        get { return this.compressionType; }
    }

    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TU32 IssueFrameId
    {
        set { this.issueFrameId = value; }
        get { return this.issueFrameId; }
    }

    #region Base Class Items

    /// <summary>
    /// Always false, the same value the DefaultValue attribute declares for tools that read that
    /// attribute.
    /// </summary>
    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    /// <summary>
    /// Returns the constant Id, 5. Together with Func_InterfaceId this pair is what distinguishes
    /// this message from the other classes in the file.
    /// </summary>
    public override byte Func_Id
    {
        get { return CameraS.IssueVideoFrame3_Event.Id; }
    }

    /// <summary>
    /// Reported name, which is the class name without the _Event suffix; the other classes follow
    /// the same pattern.
    /// </summary>
    public override string Func_Name
    {
        get { return "IssueVideoFrame3";  }
    }

    /// <summary>
    /// Every class in this file returns 27, which places them all in one interface where only
    /// Func_Id tells them apart.
    /// </summary>
    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Wire layout in order: quality, compression type enum, camera id enum, issueFrameId.
		/// Swapping any two writes would misalign ParseBinaryStream and any peer reading the same
		/// layout.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.quality.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<FrameCompressionType>(this.compressionType, writer);
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.issueFrameId.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; bytes already written before the failure
                // stay in the writer's stream.
                throw;
            }
        }

        /// <summary>
        /// Reads the four fields in exactly the order ToBinaryStream writes them; each read
        /// advances the reader past that field.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				Globals.UnPack(reader, out this.quality);
				// A C# enum cast accepts any underlying value, so an unknown number from the
				// stream gives an undefined member rather than an exception at this point.
				this.compressionType = (FrameCompressionType)CalrivoSerializeRoot.ReadEnum<FrameCompressionType>(reader);
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.issueFrameId);
                // Set only after the last field is read, so Complete means the whole payload was
                // consumed without error.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Records the failure on the instance before rethrowing. Fields read before the
                // error keep their newly parsed values, so a Failed instance can hold a mix of old
                // and new data.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}

/// <summary>
/// Device event carrying one fragment of a video frame to the client. It holds the request id it
/// answers, frame number, timestamp, fragment position and count, image headers, exposure settings,
/// the fragment bytes, a request status and a movement status from the InstrumentManager namespace.
/// </summary>
[DeviceEvent]
internal class VideoFrame3_Event : DeviceEventFromServer<VideoFrame3_Event> 
{
	/// <summary>
	/// Function id 6, the device-side counterpart of IssueVideoFrame3_Event's id 5.
	/// </summary>
	public const Byte Id = 6;
        
	private TU32 issueFrameId;                          
	// Issue Frame Id = Id of frame request that was sent by PC Client = identifies the frame

	private CameraId cameraId;                          
	// Camera Id

	private TU32 frameNumber;                           
	// Frame Id = unique identifier of salked section of image on SalPC -> pair with Issue Frame Id = identifies the sent frame section

	private TU32 timestamp;                              
	// Timestamp for this frame since camera turning on

	private TU8 fragmentNumber;
	// Fragment Number = index number of image fragment

	private TU8 totalFragments;
	// Total Number of Fragments = size of image (in packages)

	private ImgProperties2 imgProperties;
	// ImgProperties - headers of frame

    private ExposureSettings exposureSettings;
    // ExposureSettings

	private TBlob data;
	// Data = salked image part with header and compressed data encoded in B64

	private RequestStatus eventResult;
	// Event result

	private Brimeto.Sally.InstrumentManager.MovementStatus movementStatus;


    /// <summary>
    /// Defaults give each field an instance: an empty TBlob for data, IllegalCameraId for the
    /// camera, RequestStatus.Ok and MovementStatus.Moving. A default-built event therefore reads as
    /// a successful result until real values are set or parsed.
    /// </summary>
    public VideoFrame3_Event()
    {
		issueFrameId = new TU32();
		cameraId = CameraId.IllegalCameraId;
		frameNumber = new TU32();
		timestamp = new TU32();
		fragmentNumber = new TU8();
		totalFragments = new TU8();
		imgProperties = new ImgProperties2();
        exposureSettings = new ExposureSettings();
		data = new TBlob();
		eventResult = RequestStatus.Ok;
		movementStatus = Brimeto.Sally.InstrumentManager.MovementStatus.Moving;
    }

    /// <summary>
    /// Assigns all eleven arguments as given, in the same order the fields go on the wire; no check
    /// ties fragmentNumber to totalFragments.
    /// </summary>
    public VideoFrame3_Event(TU32 issueFrameId, CameraId cameraId, TU32 frameNumber, TU32 timestamp, TU8 fragmentNumber, TU8 totalFragments, ImgProperties2 imgProperties, ExposureSettings exposureSettings, TBlob data, RequestStatus eventResult, Brimeto.Sally.InstrumentManager.MovementStatus movementStatus)
    {
		this.issueFrameId = issueFrameId;
		this.cameraId = cameraId;
		this.frameNumber = frameNumber;
		this.timestamp = timestamp;
		this.fragmentNumber = fragmentNumber;
		this.totalFragments = totalFragments;
		this.imgProperties = imgProperties;
        this.exposureSettings = exposureSettings;
		this.data = data;
		this.eventResult = eventResult;
		this.movementStatus = movementStatus;
    }


    #region Properties


    public TU32 IssueFrameId
    {
        set { this.issueFrameId = value; }
        get { return this.issueFrameId; }
    }

    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TU32 FrameNumber
    {
        set { this.frameNumber = value; }
        get { return this.frameNumber; }
    }

    public TU32 Timestamp
    {
        set { this.timestamp = value; }
        get { return this.timestamp; }
    }

    public TU8 FragmentNumber
    {
        set { this.fragmentNumber = value; }
        get { return this.fragmentNumber; }
    }

    public TU8 TotalFragments
    {
        set { this.totalFragments = value; }
        get { return this.totalFragments; }
    }

    public ImgProperties2 ImgProperties
    {
        set { this.imgProperties = value; }
        get { return this.imgProperties; }
    }

    public ExposureSettings ExposureSettings
    {
        set { this.exposureSettings = value; }
        get { return this.exposureSettings; }
    }

    public TBlob Data
    {
        set { this.data = value; }
        get { return this.data; }
    }

    public RequestStatus EventResult
    {
        set { this.eventResult = value; }
        get { return this.eventResult; }
    }

    public Brimeto.Sally.InstrumentManager.MovementStatus MovementStatus
    {
        set { this.movementStatus = value; }
        get { return this.movementStatus; }
    }

    #region Base Class Items

    /// <summary>
    /// Always false, as for the client events above.
    /// </summary>
    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    /// <summary>
    /// Returns Id 6 from this class's own constant.
    /// </summary>
    public override byte Func_Id
    {
        get { return CameraS.VideoFrame3_Event.Id; }
    }

    public override string Func_Name
    {
        get { return "VideoFrame3";  }
    }

    /// <summary>
    /// Same interface id 27 as the request event it answers.
    /// </summary>
    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Layout: issueFrameId, camera enum, frameNumber, timestamp, fragmentNumber,
		/// totalFragments, image properties, exposure settings, data blob, then the result and
		/// movement status enums. The two enums come after the blob, so a reader must consume the
		/// blob in full before it can reach them.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.issueFrameId.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.frameNumber.ToBinaryStream(writer);
				this.timestamp.ToBinaryStream(writer);
				this.fragmentNumber.ToBinaryStream(writer);
				this.totalFragments.ToBinaryStream(writer);
				this.imgProperties.ToBinaryStream(writer);
                this.exposureSettings.ToBinaryStream(writer);
				// The payload sits between the fixed headers and the two trailing enums; its own
				// ToBinaryStream decides how its length is framed.
				this.data.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<RequestStatus>(this.eventResult, writer);
				CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.MovementStatus>(this.movementStatus, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mirror of ToBinaryStream. Each UnPack or ReadEnum call advances the reader, so one read
        /// added, dropped or moved shifts every later field.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				Globals.UnPack(reader, out this.issueFrameId);
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.frameNumber);
				Globals.UnPack(reader, out this.timestamp);
				Globals.UnPack(reader, out this.fragmentNumber);
				Globals.UnPack(reader, out this.totalFragments);
				Globals.UnPack(reader, out this.imgProperties);
                Globals.UnPack(reader, out this.exposureSettings);
				// The blob must be read completely here, or the following enum reads start inside
				// image data.
				Globals.UnPack(reader, out this.data);
				this.eventResult = (RequestStatus)CalrivoSerializeRoot.ReadEnum<RequestStatus>(reader);
				this.movementStatus = (Brimeto.Sally.InstrumentManager.MovementStatus)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.MovementStatus>(reader);
                // Reached only if every field, including both trailing enums, was read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the partial parse before rethrowing, as in the other classes.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}

/// <summary>
/// Client event telling the device which frame the client last received, by timestamp and id, and
/// the quality it wants from the named camera. Unlike the frame requests, it carries no compression
/// type.
/// </summary>
[ClientEvent]
internal class VideoFeedback_Event : DeviceEventFromClient<VideoFeedback_Event> 
{
	/// <summary>
	/// Function id 7, between the VideoFrame3 pair (5, 6) and the Udp pair (8, 9).
	/// </summary>
	public const Byte Id = 7;
        
	private TU8 quality;                    
	// requested quality of image, allowed values from 10 to 50

	private CameraId cameraId;              
	// Wifi Camera Id

	private TU32 lastFrameTimestamp;        
	// timestamp of last frame which A10 successfully received

	private TU32 lastFrameId;               
	// Last Frame Id = Identifier of frame requests which A10 successfully processed corresponds to Frame Id

    public VideoFeedback_Event()
    {
		// Defaults with IllegalCameraId until a real camera is set or parsed.
		quality = new TU8();
		cameraId = CameraId.IllegalCameraId;
		lastFrameTimestamp = new TU32();
		lastFrameId = new TU32();
    }

    /// <summary>
    /// Assigns the four arguments as given; the quality range in the field note is not checked.
    /// </summary>
    public VideoFeedback_Event(TU8 quality, CameraId cameraId, TU32 lastFrameTimestamp, TU32 lastFrameId)
    {
		this.quality = quality;
		this.cameraId = cameraId;
		this.lastFrameTimestamp = lastFrameTimestamp;
		this.lastFrameId = lastFrameId;
    }


    #region Properties


    public TU8 Quality
    {
        set { this.quality = value; }
        get { return this.quality; }
    }

    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TU32 LastFrameTimestamp
    {
        set { this.lastFrameTimestamp = value; }
        get { return this.lastFrameTimestamp; }
    }

    public TU32 LastFrameId
    {
        set { this.lastFrameId = value; }
        get { return this.lastFrameId; }
    }

    #region Base Class Items

    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    public override byte Func_Id
    {
        get { return CameraS.VideoFeedback_Event.Id; }
    }

    public override string Func_Name
    {
        get { return "VideoFeedback";  }
    }

    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Layout: quality, camera enum, lastFrameTimestamp, lastFrameId, read back in the same
		/// order below.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.quality.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.lastFrameTimestamp.ToBinaryStream(writer);
				this.lastFrameId.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads quality first, then the camera enum, then the two TU32 values, matching
        /// ToBinaryStream.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				Globals.UnPack(reader, out this.quality);
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.lastFrameTimestamp);
				Globals.UnPack(reader, out this.lastFrameId);
                // Complete only after both TU32 fields have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Records the failure and passes the exception on.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}

/// <summary>
/// Same four fields and the same byte layout as IssueVideoFrame3_Event; only Id 8 and the name
/// differ, so a receiver can tell the two requests apart only by Func_Id.
/// </summary>
[ClientEvent]
internal class IssueVideoFrameUdp_Event : DeviceEventFromClient<IssueVideoFrameUdp_Event> 
{
	/// <summary>
	/// Function id 8, paired with VideoFrameUdp_Event's 9.
	/// </summary>
	public const Byte Id = 8;
        
	private TU8 quality;                                
	// desired quality from 10 to 50

    private FrameCompressionType compressionType;       
	// requested compression type
	
    private CameraId cameraId;                          
	// Camera Id

    private TU32 issueFrameId;                          
	// Issue Frame Id = uniquie counter of frame request at PC client = identifiès frame request packet


    public IssueVideoFrameUdp_Event()
    {
		// Same defaults as IssueVideoFrame3_Event: Interframe compression and IllegalCameraId.
		quality = new TU8();
        compressionType = FrameCompressionType.Interframe;
        cameraId = CameraId.IllegalCameraId;
        issueFrameId = new TU32();
    }

    /// <summary>
    /// Assigns arguments directly, with no range check on quality.
    /// </summary>
    public IssueVideoFrameUdp_Event(TU8 quality, FrameCompressionType compressionType, CameraId cameraId, TU32 issueFrameId)
    {
		this.quality = quality;
        this.compressionType = compressionType;
        this.cameraId = cameraId;
        this.issueFrameId = issueFrameId;
    }


    #region Properties


    public TU8 Quality
    {
        set { this.quality = value; }
        get { return this.quality; }
    }

    public FrameCompressionType CompressionType
    {
        set { this.compressionType = value; }
        get { return this.compressionType; }
    }

    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TU32 IssueFrameId
    {
        set { this.issueFrameId = value; }
        get { return this.issueFrameId; }
    }

    #region Base Class Items

    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    public override byte Func_Id
    {
        get { return CameraS.IssueVideoFrameUdp_Event.Id; }
    }

    public override string Func_Name
    {
        // The name differs from IssueVideoFrame3 only in its suffix.
        get { return "IssueVideoFrameUdp";  }
    }

    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Layout identical to IssueVideoFrame3_Event: quality, compression enum, camera enum,
		/// issueFrameId. A change to one class's layout is not mirrored in the other automatically.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.quality.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<FrameCompressionType>(this.compressionType, writer);
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.issueFrameId.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads fields in the order written above.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				Globals.UnPack(reader, out this.quality);
				this.compressionType = (FrameCompressionType)CalrivoSerializeRoot.ReadEnum<FrameCompressionType>(reader);
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.issueFrameId);
                // Set after issueFrameId, the last field, has been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the failure, then rethrows to the caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}

/// <summary>
/// Same eleven fields and byte layout as VideoFrame3_Event under Id 9, the device-side reply type
/// for IssueVideoFrameUdp_Event's id 8.
/// </summary>
[DeviceEvent]
internal class VideoFrameUdp_Event : DeviceEventFromServer<VideoFrameUdp_Event> 
{
	/// <summary>
	/// Function id 9, the highest event id in this file.
	/// </summary>
	public const Byte Id = 9;
        
	private TU32 issueFrameId;                          
	// Issue Frame Id = Id of frame request that was sent by PC Client = identifies the frame

	private CameraId cameraId;                          
	// Camera Id

	private TU32 frameNumber;                           
	// Frame Id = unique identifier of salked section of image on SalPC -> pair with Issue Frame Id = identifies the sent frame section

	private TU32 timestamp;                              
	// Timestamp for this frame since camera turning on

	private TU8 fragmentNumber;
	// Fragment Number = index number of image fragment

	private TU8 totalFragments;
	// Total Number of Fragments = size of image (in packages)

	private ImgProperties2 imgProperties;
	// ImgProperties - headers of frame

    private ExposureSettings exposureSettings;
    // ExposureSettings

	private TBlob data;
	// Data = salked image part with header and compressed data encoded in B64

	private RequestStatus eventResult;
	// Event result

	private Brimeto.Sally.InstrumentManager.MovementStatus movementStatus;


    /// <summary>
    /// Defaults match VideoFrame3_Event: RequestStatus.Ok and MovementStatus.Moving until set or
    /// parsed.
    /// </summary>
    public VideoFrameUdp_Event()
    {
		issueFrameId = new TU32();
		cameraId = CameraId.IllegalCameraId;
		frameNumber = new TU32();
		timestamp = new TU32();
		fragmentNumber = new TU8();
		totalFragments = new TU8();
		imgProperties = new ImgProperties2();
        exposureSettings = new ExposureSettings();
		data = new TBlob();
		eventResult = RequestStatus.Ok;
		movementStatus = Brimeto.Sally.InstrumentManager.MovementStatus.Moving;
    }

    /// <summary>
    /// Assigns arguments in wire order with no cross-checks between the fragment fields.
    /// </summary>
    public VideoFrameUdp_Event(TU32 issueFrameId, CameraId cameraId, TU32 frameNumber, TU32 timestamp, TU8 fragmentNumber, TU8 totalFragments, ImgProperties2 imgProperties, ExposureSettings exposureSettings, TBlob data, RequestStatus eventResult, Brimeto.Sally.InstrumentManager.MovementStatus movementStatus)
    {
		this.issueFrameId = issueFrameId;
		this.cameraId = cameraId;
		this.frameNumber = frameNumber;
		this.timestamp = timestamp;
		this.fragmentNumber = fragmentNumber;
		this.totalFragments = totalFragments;
		this.imgProperties = imgProperties;
        this.exposureSettings = exposureSettings;
		this.data = data;
		this.eventResult = eventResult;
		this.movementStatus = movementStatus;
    }


    #region Properties


    public TU32 IssueFrameId
    {
        set { this.issueFrameId = value; }
        get { return this.issueFrameId; }
    }

    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TU32 FrameNumber
    {
        set { this.frameNumber = value; }
        get { return this.frameNumber; }
    }

    public TU32 Timestamp
    {
        set { this.timestamp = value; }
        get { return this.timestamp; }
    }

    public TU8 FragmentNumber
    {
        set { this.fragmentNumber = value; }
        get { return this.fragmentNumber; }
    }

    public TU8 TotalFragments
    {
        set { this.totalFragments = value; }
        get { return this.totalFragments; }
    }

    public ImgProperties2 ImgProperties
    {
        set { this.imgProperties = value; }
        get { return this.imgProperties; }
    }

    public ExposureSettings ExposureSettings
    {
        set { this.exposureSettings = value; }
        get { return this.exposureSettings; }
    }

    public TBlob Data
    {
        set { this.data = value; }
        get { return this.data; }
    }

    public RequestStatus EventResult
    {
        set { this.eventResult = value; }
        get { return this.eventResult; }
    }

    public Brimeto.Sally.InstrumentManager.MovementStatus MovementStatus
    {
        set { this.movementStatus = value; }
        get { return this.movementStatus; }
    }

    #region Base Class Items

    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    public override byte Func_Id
    {
        get { return CameraS.VideoFrameUdp_Event.Id; }
    }

    public override string Func_Name
    {
        // Name reported for id 9.
        get { return "VideoFrameUdp";  }
    }

    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Same field order as VideoFrame3_Event, with the two status enums written after the data
		/// blob.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.issueFrameId.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.frameNumber.ToBinaryStream(writer);
				this.timestamp.ToBinaryStream(writer);
				this.fragmentNumber.ToBinaryStream(writer);
				this.totalFragments.ToBinaryStream(writer);
				this.imgProperties.ToBinaryStream(writer);
                this.exposureSettings.ToBinaryStream(writer);
				// The blob precedes the status enums, so a reader reaches the result only after
				// consuming all image bytes.
				this.data.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<RequestStatus>(this.eventResult, writer);
				CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.InstrumentManager.MovementStatus>(this.movementStatus, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads back in ToBinaryStream's order; a mismatch here corrupts every field that follows.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				Globals.UnPack(reader, out this.issueFrameId);
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.frameNumber);
				Globals.UnPack(reader, out this.timestamp);
				Globals.UnPack(reader, out this.fragmentNumber);
				Globals.UnPack(reader, out this.totalFragments);
				Globals.UnPack(reader, out this.imgProperties);
                Globals.UnPack(reader, out this.exposureSettings);
				Globals.UnPack(reader, out this.data);
				this.eventResult = (RequestStatus)CalrivoSerializeRoot.ReadEnum<RequestStatus>(reader);
				this.movementStatus = (Brimeto.Sally.InstrumentManager.MovementStatus)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.InstrumentManager.MovementStatus>(reader);
                // Complete only after both trailing enums have been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Records the partial parse before rethrowing.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}


/// <summary>
/// Request to capture one image from a camera with the given time stamp, exposure, gain and white
/// balance. Marked Obsolete, so the compiler warns wherever it is used. CaptureImageManual_Response
/// is the matching reply.
/// </summary>
[Request]
[Obsolete]
internal class CaptureImageManual_Request : DeviceRequest<CaptureImageManual_Request> 
{
	/// <summary>
	/// Request id 1, distinct from the event ids 5 to 9 in the same interface.
	/// </summary>
	public const Byte Id = 1;
        
	private CameraId cameraId;
	// WiFi camera id.

	private TSyncTime timeStamp;
	// Time stamp of image acquisition.

	private TD32 exposure;
	// Exposure time in m-s (???32 bit).

	private TU32 gain;
	// Gain value (???32 bit).

	private WhiteBalance whiteBalance;
	// White balance mode.


    public CaptureImageManual_Request()
    {
		// Unlike the other defaults, exposure starts at 1 and gain at 100; the camera stays
		// IllegalCameraId, so the request names no valid camera until one is set.
		cameraId = CameraId.IllegalCameraId;
		timeStamp = new TSyncTime();
		exposure = new TD32(1);
		gain = new TU32(100);
		whiteBalance = new WhiteBalance();
    }

    /// <summary>
    /// Assigns the five arguments as given, without range checks.
    /// </summary>
    public CaptureImageManual_Request(CameraId cameraId, TSyncTime timeStamp, TD32 exposure, TU32 gain, WhiteBalance whiteBalance)
    {
		this.cameraId = cameraId;
		this.timeStamp = timeStamp;
		this.exposure = exposure;
		this.gain = gain;
		this.whiteBalance = whiteBalance;
    }


    #region Properties


    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TSyncTime TimeStamp
    {
        set { this.timeStamp = value; }
        get { return this.timeStamp; }
    }

    public TD32 Exposure
    {
        set { this.exposure = value; }
        get { return this.exposure; }
    }

    public TU32 Gain
    {
        set { this.gain = value; }
        get { return this.gain; }
    }

    public WhiteBalance WhiteBalance
    {
        set { this.whiteBalance = value; }
        get { return this.whiteBalance; }
    }

    #region Base Class Items

    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    public override Byte Func_Id
    {
        get { return Brimeto.Sally.CameraS.CaptureImageManual_Request.Id; }
    }

    public override string Func_Name
    {
        get { return "CaptureImageManual";  }
    }

    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }

    /// <summary>
    /// Timeout of 60 in the base class's units, six times the 10 used by StartVideo_Request.
    /// </summary>
    public override TU16 DefaultTimeOut
    {
        get { return 60; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Layout: camera enum, time stamp, exposure, gain, white balance, matched in the same
		/// order by ParseBinaryStream.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.timeStamp.ToBinaryStream(writer);
				this.exposure.ToBinaryStream(writer);
				this.gain.ToBinaryStream(writer);
				this.whiteBalance.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the camera enum first, then each wrapper in the order written.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.timeStamp);
				Globals.UnPack(reader, out this.exposure);
				Globals.UnPack(reader, out this.gain);
				Globals.UnPack(reader, out this.whiteBalance);
                // Complete only after white balance, the last field, has been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}


/// <summary>
/// Reply to CaptureImageManual_Request giving where the image is stored, as a file name and a
/// memory file area, plus its header in ImgProperties, a different header type from the
/// ImgProperties2 used by the video events. Also marked Obsolete.
/// </summary>
[Response]
[Obsolete]
internal class CaptureImageManual_Response : DeviceResponse<CaptureImageManual_Response> 
{
	/// <summary>
	/// Same value, 1, as the request's Id.
	/// </summary>
	public const Byte Id = 1;
        
	private TStringA imageFileName;     
	// URL path of compressed image (usually "" - empty)

	private FileArea fileArea;
	// Memory file area where is stored a image.

	private ImgProperties imgProperties;
	// Image header.


    public CaptureImageManual_Response()
    {
		// Defaults: FileArea.None for the area and freshly built values for the name and header.
		imageFileName = new TStringA();
		fileArea = FileArea.None;
		imgProperties = new ImgProperties();
    }

    /// <summary>
    /// Assigns the three arguments as given.
    /// </summary>
    public CaptureImageManual_Response(TStringA imageFileName, FileArea fileArea, ImgProperties imgProperties)
    {
		this.imageFileName = imageFileName;
		this.fileArea = fileArea;
		this.imgProperties = imgProperties;
    }


    #region Properties


    public TStringA ImageFileName
    {
        set { this.imageFileName = value; }
        get { return this.imageFileName; }
    }

    public FileArea FileArea
    {
        set { this.fileArea = value; }
        get { return this.fileArea; }
    }

    public ImgProperties ImgProperties
    {
        set { this.imgProperties = value; }
        get { return this.imgProperties; }
    }

    #region Base Class Items

    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    public override Byte Func_Id
    {
        // Returns the request's Id constant, which holds the same value as this class's own Id, so
        // request and response report one function id.
        get { return Brimeto.Sally.CameraS.CaptureImageManual_Request.Id; }
    }

    public override string Func_Name
    {
        // Same name as the request, so request and reply share both name and id.
        get { return "CaptureImageManual";  }
    }

    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }

    /// <summary>
    /// Same timeout of 60 as the request.
    /// </summary>
    public override TU16 DefaultTimeOut
    {
        get { return 60; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Layout: file name, file area enum, image header. The header follows the string, so the
		/// string's own framing decides where the header starts.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				this.imageFileName.ToBinaryStream(writer);
				CalrivoSerializeRoot.WriteEnum<FileArea>(this.fileArea, writer);
				this.imgProperties.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the name, area and header in the order written above.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				Globals.UnPack(reader, out this.imageFileName);
				this.fileArea = (FileArea)CalrivoSerializeRoot.ReadEnum<FileArea>(reader);
				Globals.UnPack(reader, out this.imgProperties);
                // Complete only after the image header has been read.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}


/// <summary>
/// Request to start video on a camera with a zoom value. Marked Obsolete, like the capture request.
/// </summary>
[Request]
[Obsolete]
internal class StartVideo_Request : DeviceRequest<StartVideo_Request> 
{
	/// <summary>
	/// Request id 2, the only other request id in this interface.
	/// </summary>
	public const Byte Id = 2;
        
	private CameraId cameraId;
	// WiFi camera id.

	private TU32 zoom;
	// Zoom value (???32 bit).


    public StartVideo_Request()
    {
		// Defaults: IllegalCameraId and a freshly built zoom value.
		cameraId = CameraId.IllegalCameraId;
		zoom = new TU32();
    }

    public StartVideo_Request(CameraId cameraId, TU32 zoom)
    {
		this.cameraId = cameraId;
		this.zoom = zoom;
    }


    #region Properties


    public CameraId CameraId
    {
        set { this.cameraId = value; }
        get { return this.cameraId; }
    }

    public TU32 Zoom
    {
        set { this.zoom = value; }
        get { return this.zoom; }
    }

    #region Base Class Items

    [DefaultValue(false)]
    public override bool IsInternal
    {
        get { return false; }
    }

    public override Byte Func_Id
    {
        get { return Brimeto.Sally.CameraS.StartVideo_Request.Id; }
    }

    public override string Func_Name
    {
        get { return "StartVideo";  }
    }

    public override Byte Func_InterfaceId
    {
        get { return 27; }
    }

    /// <summary>
    /// Timeout of 10, shorter than the capture request's 60.
    /// </summary>
    public override TU16 DefaultTimeOut
    {
        get { return 10; }
    }
    #endregion

    #endregion


        #region Functions

		#region Serialization

		#region Binary format

		/// <summary>
		/// Layout: camera enum, then zoom.
		/// </summary>
		public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
				CalrivoSerializeRoot.WriteEnum<CameraId>(this.cameraId, writer);
				this.zoom.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the camera enum and then the zoom, matching ToBinaryStream.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
				this.cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
				Globals.UnPack(reader, out this.zoom);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the failure; the camera id may already hold the new value when the zoom
                // read is what failed.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
		#endregion
		#endregion
        #endregion
}

}
