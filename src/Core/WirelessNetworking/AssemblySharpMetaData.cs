/*
 * Declares named numeric codes, grouped into one namespace per component; the one member that is
 * not an enum is a single delegate. Each enum fixes its underlying type and gives every member an
 * explicit value, so casts and byte conversions produce these numbers regardless of declaration
 * order. Several namespaces reuse the names EventId, FunctionId, MeasureMode or WhiteBalanceMode
 * with different numbering, so code must qualify the namespace and convert between look-alike
 * enums by name, never by casting. The System import supplies FlagsAttribute for the three enums
 * marked [Flags].
 */
using System;


namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// Values skip 3, so casting the byte 3 yields an AuthenticationMode with no name: Enum.IsDefined
  /// returns false and ToString prints 3. Invalid is 0, which is also what an unassigned field of
  /// this type holds.
  /// </summary>
  enum AuthenticationMode : byte {
    Invalid = 0,
    Open = 1,
    Shared = 2,
    WpaEnterprise = 4,
    Wpa2Enterprise = 5,
    WpaPersonal = 6,
    Wpa2Personal = 7,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// Invalid is 0 and None is 1, so a zero-initialised value reads as Invalid rather than None;
  /// None has to be assigned explicitly.
  /// </summary>
  enum EncryptionType : byte {
    Invalid = 0,
    None = 1,
    Wep = 2,
    Tkip = 3,
    Aes = 4,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  enum EventId : byte {
    WirelessChangesApplied = 1,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// The run 1 to 26 has no gaps, and TestInfrastructureNetwork is the one value outside it. The
  /// same numbers name other operations in the other FunctionId enums, e.g. 1 is WirelessScan here
  /// but SetRuntimeDataEventRate in Brimeto.Sally.Bf52.
  /// </summary>
  enum FunctionId : byte {
    WirelessScan = 1,
    SetUserCredentials = 2,
    InstallCertificate = 3,
    /// <summary>
    /// Declared among the low values but set to 241; declaration order has no effect on any value.
    /// </summary>
    TestInfrastructureNetwork = 241,
    GetNetworkInfo = 4,
    SetNetworkInfo = 5,
    SetChannelRange = 6,
    GetChannelRange = 7,
    GetUser = 8,
    GetInterfaceState = 9,
    GetCirronetNetworkConfiguration = 10,
    SetCirronetNetworkConfiguration = 11,
    ApplyWirelessChanges = 12,
    SetActiveRadio = 13,
    GetActiveRadio = 14,
    RevertWirelessChanges = 15,
    ApplyWirelessChanges2 = 16,
    GetHalowNetworkApInfo = 17,
    GetHalowApChannels = 18,
    SetHalowApChannel = 19,
    SetHalowApTxPower = 20,
    SetHalowApChannelAndRegion = 21,
    GetHalowApChannelsForRegion = 22,
    HalowThroughputAcs = 23,
    UpdateHalowImModule = 24,
    GetHalowModuleInfo = 25,
    SetWlanPasskey = 26,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// Shares member names with AuthenticationMode but not its numbers or width: Open is 1 in both,
  /// yet Wpa2 here is 3 while AuthenticationMode.Wpa2Personal is 7, and this enum is a uint where
  /// that one is a byte. Map between them by name.
  /// </summary>
  enum HalowAuthenticationMode : uint {
    Invalid = 0,
    Open = 1,
    OpenWpa3 = 2,
    Wpa2 = 3,
    Wpa3 = 4,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// NotReady is 0, so a field of this type reads as NotReady until it is assigned.
  /// </summary>
  enum InterfaceState : uint {
    NotReady = 0,
    Connected = 1,
    AdhocNetworkFormed = 2,
    Disconnecting = 3,
    Disconnected = 4,
    Associating = 5,
    Discovering = 6,
    Authenticating = 7,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  enum KeyPhraseType : uint {
    Invalid = 0,
    Text = 1,
    Hex = 2,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  enum NetworkType : byte {
    Invalid = 0,
    Client = 1,
    Infrastructure = 2,
    Adhoc = 3,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// Each frequency is one bit, so a value may carry both: TwoFourGigaHertz | FiveGigaHertz is 3
  /// and ToString prints both names. Invalid is 0, the empty set; HasFlag(Invalid) is true for
  /// every value, so test for it with ==.
  /// </summary>
  [Flags()]
  enum RadioFrequency : byte {
    Invalid = 0,
    TwoFourGigaHertz = 1,
    FiveGigaHertz = 2,
  }
}

namespace Brimeto.Core.WirelessNetworking {
  /// <summary>
  /// WorldWide is 0 and is therefore the value of any uninitialised RegulatoryDomain.
  /// </summary>
  enum RegulatoryDomain : uint {
    WorldWide = 0,
    Fcc = 1,
    Eu = 2,
    Japan = 3,
    NewZealand = 4,
    Australia = 5,
  }
}

namespace Brimeto.Core.XnpInternal {
  /// <summary>
  /// No member has the value 3, and None (0) is the default of an unassigned field; casting an
  /// unexpected byte such as 3 produces an unnamed value rather than failing.
  /// </summary>
  enum DevicePowerState : byte {
    None = 0,
    Off = 1,
    Boot = 2,
    Standby = 4,
    Configure = 5,
    Run = 6,
    Service = 7,
    Bootloader = 8,
    Update = 9,
  }
}

namespace Brimeto.Core.XnpInternal {
  /// <summary>
  /// MaintenanceServiceNeeded is 1 while the others are 112, 113 and 115. None is 0, so
  /// default(EventId) matches no member. MyCurrentSystemTime shares 115 with
  /// FunctionId.VerifySyncTime, but the two are separate enum types.
  /// </summary>
  enum EventId : byte {
    PowerStateReached = 112,
    CapabilitiesChanged = 113,
    MyCurrentSystemTime = 115,
    MaintenanceServiceNeeded = 1,
  }
}

namespace Brimeto.Core.XnpInternal {
  /// <summary>
  /// Values run from 100 to 117 with gaps at 101 to 103, 107 and 112, and none is 0.
  /// </summary>
  enum FunctionId : byte {
    RegisterClient = 100,
    TraceSettings = 104,
    UnregisterClient = 105,
    SetPowerState = 106,
    GetPowerState = 108,
    SetSyncTime = 109,
    SyncClockAvailable = 110,
    GetCapabilities = 111,
    VerifySyncTime = 115,
    /// <summary>
    /// GetSyncTime is declared after VerifySyncTime but is numerically smaller (113 versus 115), so
    /// a switch or table ordered by number follows these values, not the declaration list.
    /// </summary>
    GetSyncTime = 113,
    GetFirmwareVersion = 114,
    GetCapabilitiesV2 = 116,
    PrepareStateChange = 117,
  }
}

namespace Brimeto.Core.XnpInternal {
  enum SyncMode : byte {
    Soft = 1,
    Capture = 2,
    RtcUtc = 3,
  }
}

namespace Brimeto.Core.XnpInternal {
  enum SyncStatus : uint {
    Off = 0,
    InternalRtc = 1,
    Soft = 2,
    Wait = 3,
    Ok = 4,
    Error = 5,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Named positions in a header. The step from each value to the next is 1, except from Timeout to
  /// CommandHandle, which is 2, so Timeout spans two positions (3 and 4). Data (8) is the first
  /// position after the named fields.
  /// </summary>
  enum FiHeadFieldOffset : uint {
    InterfaceId = 0,
    MessageType = 1,
    MessageId = 2,
    Timeout = 3,
    CommandHandle = 5,
    RequestStatus = 6,
    DataOffset = 7,
    Data = 8,
  }
}

namespace Brimeto.Core.XnpProtocol {
  enum FiMessageType : byte {
    None = 0,
    Request = 1,
    Response = 2,
    DeviceEvent = 3,
    ClientEvent = 4,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Xnp is 0, the value with no bit set, so HasFlag(PackageType.Xnp) is true for every value,
  /// Router included; tell the two kinds apart with == or by testing the Router bit.
  /// </summary>
  [Flags()]
  enum PackageType : byte {
    Xnp = 0,
    Router = 1,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Byte-backed, so every status fits in one byte. The wire statuses are 0 to 14 with no gap.
  /// </summary>
  enum RequestStatus : byte {
    Ok = 0,
    Failed = 1,
    Busy = 2,
    Aborted = 3,
    Timeout = 4,
    ProtocolError = 5,
    HardwareError = 6,
    RuntimeError = 7,
    PermanentHardwareError = 8,
    CriticialExepctionError = 9,
    ClientSoftwareError = 10,
    CapabilityError = 11,
    FunctionError = 12,
    LinkDown = 13,
    XnpClientError = 14,
    // Other spellings of Ok used by the client code.
    OK = Ok,
    CommandOk = Ok,
    // Statuses the client itself reports; they never come over the wire.
    Error = 0x80,
    Canceled = 0x81,
    BadRequest = 0x82,
    BadResponse = 0x83,
    InternalError = 0x84,
    InvalidArgument = 0x85,
    ErrorOccured = 0x86,
    CommandFailed = 0x87,
    RequestRejected = 0x88,
    RequestFailed = 0x89,
    NoDeviceAckReception = 0x8A,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// AddToRouterTable (1) has both an Ack (2) and a Nack (3), while RemoveFromRouterTable (4) has
  /// only an Ack (5).
  /// </summary>
  enum RouterPackageId : byte {
    None = 0,
    AddToRouterTable = 1,
    AddToRouterTableAck = 2,
    AddToRouterTableNack = 3,
    RemoveFromRouterTable = 4,
    RemoveFromRouterTabelAck = 5,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Values 1 to 6 are consecutive; LinkOk and LinkMissing stand apart at 63 and 127.
  /// </summary>
  enum TcpCmdMessage : byte {
    WhoAreYou = 1,
    Goodbye = 2,
    Negotiate = 3,
    Agree = 4,
    InvalidToken = 5,
    Greet = 6,
    LinkOk = 63,
    LinkMissing = 127,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Each value is a distinct bit (1, 2, 4, 8), but the enum has no [Flags], so a combination such
  /// as Ctrl | Xnp (5) prints as 5 and matches no case in a switch over single members.
  /// </summary>
  enum TcpMessageType : byte {
    Ctrl = 1,
    Udp = 2,
    Xnp = 4,
    Ascii = 8,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Only the upper bits are named: Internal is 0x40 and Trace is 0x80, and None (0) is the empty
  /// set.
  /// </summary>
  [Flags()]
  enum XnpFlags : byte {
    None = 0,
    Internal = 64,
    Trace = 128,
    /// <summary>
    /// AllFlags is 0xF0, the four high bits of the byte. It covers Internal and Trace plus 0x10 and
    /// 0x20, which have no name. flags &amp; AllFlags keeps the high nibble and clears the low one,
    /// e.g. 0xC5 becomes 0xC0.
    /// </summary>
    AllFlags = 240,
  }
}

namespace Brimeto.Core.XnpProtocol {
  /// <summary>
  /// Named positions in a byte-backed header. Read as offsets, the gaps give each field's width:
  /// CoreVersion and Type take one position each; ToAddress, FromAddress, PackageSize and Counter
  /// take two each; Checksum takes four. Data therefore starts after 14 positions.
  /// </summary>
  enum XnpHeadFieldOffset : byte {
    CoreVersion = 0,
    Type = 1,
    ToAddress = 2,
    FromAddress = 4,
    PackageSize = 6,
    Counter = 8,
    /// <summary>
    /// Checksum is the only four-position field, covering 10 through 13.
    /// </summary>
    Checksum = 10,
    Data = 14,
  }
}

namespace Brimeto.Sally.Bf52 {
  /// <summary>
  /// Single-bit trace channels without [Flags]; Startup | Xnp gives 9, which ToString prints as a
  /// number.
  /// </summary>
  enum Bf52TraceBits : uint {
    Startup = 1,
    RunTime = 2,
    UsbDevice = 4,
    Xnp = 8,
    Router = 16,
    Device = 32,
    VariableArea = 64,
  }
}

namespace Brimeto.Sally.Bf52 {
  enum FunctionId : byte {
    SetRuntimeDataEventRate = 1,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  enum DebugTask : uint {
    CompareRegisterValuesToJpegSequence = 0,
    CompareRegisterValuesToVgaSequence = 1,
    CompareSettingsAndConfiguration = 2,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  enum EdgeFilterMode3D : uint {
    Disable = 0,
    Enable = 1,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  /// <summary>
  /// Values 1 to 18 with no gaps, declared in numeric order.
  /// </summary>
  enum FunctionId : byte {
    WriteRegister = 1,
    ReadRegister = 2,
    Debug = 3,
    RunStabilityTest = 4,
    SetIgnoreCapabilities = 5,
    SetWhiteBalanceSetting = 6,
    SetSaturationSetting = 7,
    SetImageRotation = 8,
    SetLineStretch = 9,
    SetContrastSetting = 10,
    SetGreySettings = 11,
    SetCropAndScaleConfiguration = 12,
    SetReadoutOffset = 13,
    SetSubPixelAlgorithm = 14,
    SetNoiseReduction3D = 15,
    SetEdgeFilterSettings3D = 16,
    SetGammaMode = 17,
    SetVideoEncoderSettings = 18,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  enum NoiseMode3D : uint {
    Disable = 0,
    Manual = 1,
    Iso = 3,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  enum StabilityTest : uint {
    ZoomVideoTest = 0,
    StartZoomStopVideoTest = 1,
    StartZoomStopVideoReadTest = 2,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  enum SubPixelFitAlgorithm : uint {
    None = 0,
    ParabolaFit = 1,
    WeightedAverage = 2,
  }
}

namespace Brimeto.Sally.CameraDeveloper {
  /// <summary>
  /// Member names keep their prefix as written. The numbering differs from
  /// CameraSTest.WhiteBalanceMode, where Manual is 1 and AutoSimple is 0. Here Manual is 0 and
  /// AutomaticSimple is 1, so casting one enum to the other swaps those two modes.
  /// </summary>
  enum WhiteBalanceMode : uint {
    WhiteBalanceMode_Manual = 0,
    WhiteBalanceMode_AutomaticSimple = 1,
    WhiteBalanceMode_AutomaticAdvanced = 2,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// Invalid is the highest value (3), not 0. LaserOn is 0 and so is the default of an unassigned
  /// field.
  /// </summary>
  enum BundleMode : byte {
    LaserOn = 0,
    LaserOff = 1,
    Both = 2,
    Invalid = 3,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// IllegalCameraId is 0 and the named cameras run from 4 to 9, leaving 1 to 3 unnamed.
  /// </summary>
  enum CameraId : byte {
    IllegalCameraId = 0,
    OverviewCamera = 4,
    TeleCamera = 5,
    MeasureCamera = 6,
    PanoramaCamera = 7,
    PlummetCamera = 8,
    BundleCam = 9,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// Numbering does not follow declaration: IssueVideoFrame2 is 1 and IssueVideoFrame is 2. The
  /// Issue/frame pairs are (2,3), (1,4), (5,6) and (8,9), with VideoFeedback at 7.
  /// </summary>
  enum EventId : byte {
    IssueVideoFrame = 2,
    VideoFrame = 3,
    IssueVideoFrame2 = 1,
    VideoFrame2 = 4,
    IssueVideoFrame3 = 5,
    VideoFrame3 = 6,
    VideoFeedback = 7,
    IssueVideoFrameUdp = 8,
    VideoFrameUdp = 9,
  }
}

namespace Brimeto.Sally.CameraS {
  enum FrameCompressionType : byte {
    Interframe = 0,
    Intraframe = 1,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// Declared out of numeric order, but 1 to 30 are all used; e.g. CaptureImage is 4 though it
  /// follows CaptureImageAuto (11).
  /// </summary>
  enum FunctionId : byte {
    CaptureImageManual = 1,
    StartVideo = 2,
    StopVideo = 3,
    ZoomVideo = 6,
    Ov5642WriteReg = 8,
    Ov5642ReadReg = 9,
    CaptureImageAuto = 11,
    CaptureImage = 4,
    ChangeVideoWhiteBalance = 5,
    ChangeVideoBrightness = 7,
    ChangeVideoSharpness = 10,
    SetSpotExposure = 12,
    SetVgaCenter = 13,
    SetTargetIllumination = 14,
    SetPanoramaMode = 16,
    GetCameraCollimationCalibration = 15,
    UpdateCameraCollimationCalibration = 17,
    CalculateCameraCollimationCalibration = 18,
    SetCameraCollimationCalibration = 19,
    SetImageOrientationMode = 20,
    CaptureImageAuto2 = 21,
    CaptureImageManual2 = 22,
    StartVideo2 = 23,
    UpdateUserCorrectionOfPlummetRotationCenterVga = 24,
    GetUserCorrectionOfPlummetRotationCenterVga = 25,
    CalculateUserCorrectionOfPlummetRotationCenterVga = 26,
    GetIntrinsicCameraProperties = 27,
    SetUserCorrectionOfPlummetRotationCenterVga = 28,
    GetZoomProperties = 29,
    SetMaxVideoFragmentSize = 30,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// No member is 0, so default(IlluminationState) has no name. On and Off carry the same numbers
  /// as InstrumentManager.State.
  /// </summary>
  enum IlluminationState : uint {
    On = 1,
    Off = 2,
    Flashing = 3,
  }
}

namespace Brimeto.Sally.CameraS {
  enum ImageOrientation : uint {
    NotRotated = 0,
    Rotated180 = 1,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// Automatic is 0 and Rotate180 is 2, while ImageOrientation.Rotated180 and
  /// ImageRotation.ImageRotation180 are both 1. A direct cast from this mode to either of those
  /// turns Rotate0 (1) into the 180-degree value.
  /// </summary>
  enum ImageOrientationMode : uint {
    Automatic = 0,
    Rotate0 = 1,
    Rotate180 = 2,
  }
}

namespace Brimeto.Sally.CameraS {
  enum ImageRotation : uint {
    ImageRotation0 = 0,
    ImageRotation180 = 1,
  }
}

namespace Brimeto.Sally.CameraS {
  enum LensType : uint {
    RectiLinearLens = 0,
    FThetaLens = 1,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// One bit per trace channel, from 1 to 1024 with no gap; all eleven together make 2047 (0x7FF).
  /// </summary>
  enum TraceMaskCcbChannel : uint {
    CoordTaskInfo = 1,
    ServoFocusEngine = 2,
    CameraEngine = 4,
    FiCamera = 8,
    Exposure = 16,
    CcbError = 32,
    Compensations = 64,
    CameraDriversInterface = 128,
    CameraSensors = 256,
    StabilityTests = 512,
    ChipDebugging = 1024,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// Nine single bits from 1 to 256, so the full mask is 511 (0x1FF). There is no [Flags], so
  /// combinations print as numbers.
  /// </summary>
  enum TraceMaskPlummet : uint {
    CamCtrl = 1,
    Sensor = 2,
    Coord = 4,
    FiCam = 8,
    PlummetError = 16,
    TemperatureCompensation = 32,
    CameraDrivers = 64,
    CameraSensors = 128,
    FileIo = 256,
  }
}

namespace Brimeto.Sally.CameraS {
  enum WhiteBalanceType : uint {
    Automatic = 0,
    Daylight = 1,
    LightBulb = 2,
    Cloudy = 3,
    AutomaticSimple = 4,
  }
}

namespace Brimeto.Sally.CameraS {
  /// <summary>
  /// Each value equals its factor, so (uint)ZoomFactor.X3 is 3. The value 0 has no name, yet it is
  /// what an unassigned field holds.
  /// </summary>
  enum ZoomFactor : uint {
    X1 = 1,
    X2 = 2,
    X3 = 3,
    X4 = 4,
  }
}

namespace Brimeto.Sally.CameraSInternal {
  enum EventId : byte {
    GetImageMatchingTemplateAnglesComplete = 1,
  }
}

namespace Brimeto.Sally.CameraSInternal {
  /// <summary>
  /// Face1 is 0 and Face2 is 1, so the number is a zero-based index.
  /// </summary>
  enum Face : uint {
    Face1 = 0,
    Face2 = 1,
  }
}

namespace Brimeto.Sally.CameraSInternal {
  enum FunctionId : byte {
    CaptureImageMatchingTemplate = 1,
    GetImageMatchingTemplateAngles = 2,
    GetRegionOfInterestSizeInternal = 3,
    CaptureImageMatchingTemplate2 = 4,
    GetImageMatchingTemplateAngles2 = 5,
  }
}

namespace Brimeto.Sally.CameraSTest {
  enum ExposureMode : uint {
    Auto = 0,
    Manual = 1,
  }
}

namespace Brimeto.Sally.CameraSTest {
  enum FunctionId : byte {
    SyncTest = 1,
    SetExposure = 2,
    GetExposure = 3,
    EnableAcentricZoom = 4,
    DisableAcentricZoom = 5,
    SetExposureSettings = 6,
    SetWhiteBalanceSettings = 7,
    StartCapturing = 8,
    StopCapturing = 9,
    SetLineStretchEnable = 10,
    SetRectificationEnable = 11,
    GetBrightnessLimits = 12,
    GetExposureLimits = 13,
    GetMipiStatus = 14,
    GetMipiStatus2 = 15,
    PowerOnAllCameras = 16,
    PowerOffAllCameras = 17,
  }
}

namespace Brimeto.Sally.CameraSTest {
  /// <summary>
  /// AutoAdvanced is 2 in both white-balance enums; only the first two values are swapped between
  /// them.
  /// </summary>
  enum WhiteBalanceMode : uint {
    AutoSimple = 0,
    Manual = 1,
    AutoAdvanced = 2,
  }
}

namespace Brimeto.Sally.CameraUserCalibration {
  enum EventId : byte {
    CollimationCalibrationMeasurementComplete = 1,
    RotationCenterCalibrationMeasurementComplete = 2,
  }
}

namespace Brimeto.Sally.CameraUserCalibration {
  enum FunctionId : byte {
    GetCameraCollimationCalibrationMeasurementPoints = 1,
    StopGetCameraCollimationCalibrationMeasurementPoints = 2,
    GetRotationCenterCalibrationMeasurementPoints = 3,
    GetRegionOfInterestSize = 4,
    GetCameraCollimationCalibrationMeasurementPoints2 = 5,
  }
}

namespace Brimeto.Sally.Common.Vision {
  /// <summary>
  /// Handlers receive one string. A field of this delegate type is null until a handler is added,
  /// so invoke it with ?.Invoke. The explicit internal modifier matches the default access of the
  /// surrounding enums, which carry no modifier.
  /// </summary>
  internal delegate void StepperPosChanged(string text);
}

namespace Brimeto.Sally.CoordTransform {
  enum EventId : byte {
    TelescopeToInstrumentTransform_Obsolete = 1,
    TelescopeToInstrumentTransform = 2,
  }
}

namespace Brimeto.Sally.DataTransfer {
  /// <summary>
  /// Success is 1, not 0, so a zero value is neither success nor a named failure.
  /// </summary>
  enum CopyStatus : uint {
    Success = 1,
    MemoryNotPresent = 2,
    MemoryFull = 3,
    MemoryRemoved = 4,
  }
}

namespace Brimeto.Sally.DataTransfer {
  enum EventId : byte {
    IssueReadTransfers = 1,
    IssueWriteTransfers = 2,
    ReadTransfer = 3,
    WriteTransfer = 4,
  }
}

namespace Brimeto.Sally.DataTransfer {
  enum FunctionId : byte {
    Open = 1,
    Close = 2,
  }
}

namespace Brimeto.Sally.DataTransfer {
  /// <summary>
  /// Read is 0 and is therefore the default of an unassigned Mode.
  /// </summary>
  enum Mode : byte {
    Read = 0,
    Write = 1,
  }
}

namespace Brimeto.Sally.DataTransfer {
  /// <summary>
  /// No member is 0, so a default StorageType has no name.
  /// </summary>
  enum StorageType : byte {
    Ram = 1,
    Usb = 2,
  }
}

namespace Brimeto.Sally.Deflection {
  /// <summary>
  /// One bit per channel, 1 to 32; all six together make 63.
  /// </summary>
  enum DeflectionTraceBits : uint {
    Device = 1,
    Controller = 2,
    PidStatic = 4,
    PidDynamicW = 8,
    PidDynamicFi = 16,
    PidAccelerometer = 32,
  }
}

namespace Brimeto.Sally.Deflection {
  enum EventId : byte {
    EnterStatic = 1,
    EnterDynamic = 2,
    PrismStopped = 3,
    EnterDynamicReportingIndex = 4,
    EnterStaticZeroFromIndex = 5,
    ReportTemperature = 6,
    ReportStaticControlQuality = 7,
  }
}

namespace Brimeto.Sally.Deflection {
  enum FunctionId : byte {
    StartDynamic = 2,
    StopDynamic = 4,
    SetStaticZeroFromIndex = 1,
    StartDynamicReportIndex = 3,
    StopDynamicZeroFromIndex = 5,
    StartMeasureTemperature = 6,
    StopMeasureTemperature = 7,
    StartMeasureStaticControl = 8,
    StopMeasureStaticControl = 9,
    GetRunStatus = 10,
  }
}

namespace Brimeto.Sally.Deflection {
  /// <summary>
  /// The only member is 0, which is also the default, so an unset field already equals Rpm10000.
  /// </summary>
  enum PrismSpeed : uint {
    Rpm10000 = 0,
  }
}

namespace Brimeto.Sally.Deflection {
  /// <summary>
  /// Names resemble the Deflection EventId members but the numbers differ: EnterDynamic is 3 here
  /// but 2 in EventId, and only EnterStatic (1) matches.
  /// </summary>
  enum RunStatus : uint {
    NotInRun = 0,
    EnterStatic = 1,
    InStatic = 2,
    EnterDynamic = 3,
    InDynamic = 4,
  }
}

namespace Brimeto.Sally.Deflection {
  enum StaticControlQuality : uint {
    NotInStatic = 0,
    InStaticQualityOk = 1,
    InStaticQualityFailed = 2,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  enum BounceSizeType : uint {
    Fixed = 1,
    Growing = 2,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  enum EventId : byte {
    BounceFailure = 1,
    BounceComplete = 2,
    BounceProgress = 3,
    TimeSyncTestComplete = 4,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  enum FailureCause : uint {
    Timeout = 1,
    ChecksumError = 2,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  /// <summary>
  /// ToSensorDevice (1) | FromSensorDevice (2) equals Both (3) numerically, though the enum has no
  /// [Flags]. Unknown is 4, a separate value rather than a combination.
  /// </summary>
  enum FailureDirection : uint {
    ToSensorDevice = 1,
    FromSensorDevice = 2,
    Both = 3,
    Unknown = 4,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  enum FunctionId : byte {
    StartBounce = 1,
    StopBounce = 2,
    StartBounceAll = 3,
    StopBounceAll = 4,
    TimeSyncTest = 5,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  enum TestedDevice : uint {
    All = 1,
    Pcs = 2,
    Edm = 3,
    Deflection = 4,
  }
}

namespace Brimeto.Sally.DiagnosticManager {
  enum TraceMaskDiagChannel : uint {
    SynchInfo = 1,
  }
}

namespace Brimeto.Sally.Edm {
  enum EventId : byte {
    DistanceOutput = 10,
    RunJtagFinished = 11,
    ScanData = 1,
  }
}

namespace Brimeto.Sally.Edm {
  enum FunctionId : byte {
    StartDataOutput = 10,
    SetMeasureMode = 11,
    StopDataOutput = 12,
    StartScan = 1,
    StoreSweeps = 2,
    GetMeasureMode = 3,
    SetDeflectionFireTimeTable = 4,
    GetDeflectionFireTimeTable = 5,
    SetInterleaveLevelStartOffset = 6,
    GetInterleaveLevelStartOffset = 7,
    SenderWavelength = 8,
    TurnOffLaserQuick = 9,
    Status = 13,
  }
}

namespace Brimeto.Sally.Edm {
  enum InterleaveLevel : uint {
    SIL0m = 0,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
    Level5 = 5,
    Level6 = 6,
    Level7 = 7,
    Level8 = 8,
  }
}

namespace Brimeto.Sally.Edm {
  enum MeasureMode : uint {
    Prism = 0,
    DirectReflex = 1,
    Scanning = 2,
  }
}

namespace Brimeto.Sally.Edm {
  enum MeasureStatus : uint {
    Idle = 0,
    Measuring = 1,
    NotPowered = 2,
    FailedCalibration = 3,
  }
}

namespace Brimeto.Sally.Edm {
  /// <summary>
  /// The only ushort-backed enum here. Valid is 0 and the other codes run from 1 to 18 with no gap.
  /// </summary>
  enum ScanPointStatus : ushort {
    Valid = 0,
    NoSignal = 1,
    ToLongScanDistance = 2,
    ToShortScanDistance = 3,
    DafneDataBusPatternError = 4,
    DafneFoundNoRef = 5,
    RefPulseMoreThan5Samples = 6,
    RefDcLow = 7,
    RefDcHigh = 8,
    RefNotPlausiblePulse = 9,
    RefAtChunkAfterTmo = 10,
    TargetPulseMoreThan5Samples = 11,
    TargetNotPlausiblePulse = 12,
    TargetToClose = 13,
    TargetLowDc = 14,
    TargetHighDc = 15,
    ReceiverSaturated = 16,
    RefAmplitudeLow = 17,
    RefAmplitudeHigh = 18,
  }
}

namespace Brimeto.Sally.Edm {
  /// <summary>
  /// The only signed enum, which lets Off be -1 while On is 0. Converting from an unsigned 32-bit
  /// source needs an explicit cast; unchecked, 0xFFFFFFFF becomes -1 and therefore Off. An
  /// unassigned field is 0, which is On.
  /// </summary>
  enum SenderLaserStatus : int {
    Off = -1,
    On = 0,
    OffAfterInternalAlarm = 1,
    OffAfterExternalAlarm = 2,
    OffHeating = 3,
  }
}

namespace Brimeto.Sally.GenericFirmwareUpdate {
  enum ActiveBinary : uint {
    Application = 0,
    Loader = 1,
  }
}

namespace Brimeto.Sally.GenericFirmwareUpdate {
  /// <summary>
  /// Application is 2 here but 0 in ActiveBinary, so the two enums cannot be cast into each other.
  /// </summary>
  enum ActiveFlashArea : uint {
    BootLoader = 0,
    FlashLoader = 1,
    Application = 2,
  }
}

namespace Brimeto.Sally.GenericFirmwareUpdate {
  enum FlashMemoryLayout : uint {
    Stm32F205Original = 0,
    Bf52XCtc = 1,
    Stm32L100Original = 2,
  }
}

namespace Brimeto.Sally.GenericFirmwareUpdate {
  enum FunctionId : byte {
    GetStatus = 1,
    Delete = 2,
    Write = 3,
    Reboot = 4,
    DeleteAndReboot = 5,
    GetCheckSum = 6,
  }
}

namespace Brimeto.Sally.ImDebug {
  enum FunctionId : byte {
    StartCpuLoadTest = 1,
    StopCpuLoadTest = 2,
    VerifySyncTime = 3,
    SyncDevices = 4,
  }
}

namespace Brimeto.Sally.ImDebug {
  /// <summary>
  /// Ok starts at 1 here, while InstrumentManager.TiltStatus has Ok at 0 and NotCalibrated at 4.
  /// Casting InternalTiltState.ReducedAccuracy (4) to TiltStatus therefore yields NotCalibrated, so
  /// convert by name.
  /// </summary>
  enum InternalTiltState : byte {
    Ok = 1,
    OkButMoving = 2,
    OutOfRange = 3,
    ReducedAccuracy = 4,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum Acceleration : uint {
    Low = 1,
    Medium = 2,
    High = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum ActiveTarget : uint {
    None = 0,
    Prism = 1,
    Dr = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum AngleStatus : byte {
    Ok = 0,
    Invalid = 1,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum AngularScanResolution : byte {
    FullCircle = 0,
    Res1Millirad = 1,
    Res05Millirad = 2,
    Res025Millirad = 3,
    Res0125Millirad = 4,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Each value equals the count it names, so (uint)CalibrationPoints.Eight is 8; no member is 0.
  /// </summary>
  enum CalibrationPoints : uint {
    Two = 2,
    Four = 4,
    Eight = 8,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum CameraTransformMode : uint {
    Off = 0,
    DirectionOnly = 1,
    DistAtPositioning = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum CompletionStatus : uint {
    Completed = 0,
    Stopped = 1,
    Paused = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum DistStatus : uint {
    Ok = 0,
    Off = 1,
    NoTarget = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Declared out of numeric order, but 1 to 20 are all used; ScanComplete2 (16) is declared after
  /// ImStatus (17).
  /// </summary>
  enum EventId : byte {
    MeasureComplete = 2,
    Tracking = 1,
    MeasureUpdate = 3,
    TurnToComplete = 4,
    ChangeFaceComplete = 5,
    InstrumentStatus = 6,
    JoystickTurnComplete = 7,
    ScanUpdate = 8,
    ScanComplete = 9,
    BubbleTiltUpdate = 10,
    TiltCalibrationComplete = 11,
    TrackerCollimationErrorCalcComplete = 12,
    PanoramaUpdate = 13,
    PanoramaComplete = 14,
    SearchComplete = 15,
    ImStatus = 17,
    ScanComplete2 = 16,
    ScanComplete3 = 18,
    ScanComplete4 = 19,
    LaserPointerAckFlashComplete = 20,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Values 1 to 73 are all present but declared out of order. InstrumentManagerService.FunctionId
  /// reuses many of these names with other numbers; e.g. CalibrateTiltOffset is 35 here and 13
  /// there.
  /// </summary>
  enum FunctionId : byte {
    SetActiveTargetPrism = 12,
    StartTracking = 3,
    Measure = 1,
    StopTracking = 4,
    SetTiltCompensation = 6,
    TurnTo = 8,
    Stop = 2,
    ChangeFace = 9,
    GetTiltCompensation = 7,
    GetPrismTarget = 13,
    SetActiveTargetDr = 10,
    GetDrTarget = 11,
    StartInstrumentStatus = 20,
    StopInstrumentStatus = 21,
    JoystickTurn = 22,
    StartScanRectangularFrameAngularResolution = 5,
    EstimateScanTimeRectangularFrameAngularResolution = 14,
    SuspendScan = 15,
    ResumeScan = 16,
    StartScanPolygonalFrameAngularResolution = 17,
    EstimateScanTimePolygonalFrameAngularResolution = 18,
    GetInstrumentLimits = 19,
    GetActivetarget = 23,
    TurnToHa = 24,
    TurnToVa = 25,
    SetSurePoint = 26,
    GetSurveyInstrumentData = 27,
    SetHorizontalCircleAdjust = 28,
    GetHorizontalCircleAdjust = 29,
    StartBubbleTilt = 30,
    StopBubbleTilt = 31,
    SetCameraTransformMode = 32,
    GetRunningTasks = 33,
    GetActiveTracking = 34,
    CalibrateTiltOffset = 35,
    StopTiltCalibration = 36,
    FireLastMeasurement = 37,
    GetTiltCalibrationOffset = 38,
    SetVideoDistanceMode = 39,
    GetVideoDistanceMode = 40,
    CalculateTrackerCollimationError = 41,
    StopTrackerCollimationErrorCalc = 42,
    GetTrackerCollimationError = 43,
    SetTrackerCollimationError = 44,
    JoystickTurnRadPerSec = 45,
    GetInstrumentLimitsV2 = 46,
    StartPanoramaRectangularFrame = 47,
    StartPanoramaPolygonalFrame = 48,
    StopPanorama = 49,
    StartSearchAbsolute = 50,
    StartSearchRelative = 51,
    StopSearch = 52,
    StopScan = 53,
    StopMeasurement = 54,
    StopPositioning = 55,
    RelativeTurnTo = 56,
    EstimateScanBatteryLifeTime = 57,
    StartScanPlanarFrameAngularResolution = 58,
    EstimateScanTimePlanarFrameAngularResolution = 59,
    GetScanState = 60,
    SetPredictiveTrackingTime = 61,
    GetPredictiveTrackingTime = 62,
    ResumeScanV2 = 63,
    SetActiveTargetDr2 = 64,
    GetDrTarget2 = 65,
    LaserPointerAckFlash = 66,
    CalculateLaserPointerCollimationCalibration = 67,
    SetLaserPointerCollimationCalibration = 68,
    GetLaserPointerCollimationCalibration = 69,
    SetActiveTargetPrism2 = 70,
    GetPrismTarget2 = 71,
    SetTrunnionAxisError = 72,
    GetTrunnionAxisError = 73,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum ImMeasureStatus : byte {
    Ok = 0,
    WarmingUpEdm = 1,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum ImTask : uint {
    Tracking = 1,
    TiltBubble = 2,
    Scanning = 3,
    Joystick = 4,
    InstrumentStatus = 5,
    Measure = 6,
    TurnTo = 7,
    TiltCalibration = 8,
    TrackerCalibration = 9,
    Panorama = 10,
    Search = 11,
    PositioningEngine = 12,
    AutoCameraCalibration = 13,
    LaserPointerAckFlashTask = 14,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum InstrumentStatusMode : byte {
    None = 1,
    Once = 2,
    Changes = 3,
    Slow = 4,
    ImStatusOnce = 5,
    ImStatusPeriodic = 6,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum LaserPointer : byte {
    Off = 0,
    On = 1,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum LaserPointerFlashingMode : byte {
    Steady = 0,
    BlackFlicker = 1,
    ShortStrong = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum LaserPointerPowerMode : byte {
    Off = 0,
    Low = 1,
    High = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum MeasureMode : uint {
    Meas_Type_Undefined = 0,
    AnglesOnly = 1,
    Synch = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum MeasureStatus : uint {
    Ok = 0,
    StdDevNotReached = 1,
    NoTarget = 2,
    TargetLost = 3,
    TiltOutOfRange = 4,
    InvalidDistance = 5,
    InvalidAngles = 6,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum MovementStatus : uint {
    Moving = 0,
    NotMoving = 1,
    Locked = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum PanoramaResolution : byte {
    _Undefined = 0,
    Res04Millirad = 1,
    Res009Millirad = 2,
    Res002Millirad = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Horizontal (1) | Vertical (2) is 3, the value of Both, even though the enum has no [Flags].
  /// </summary>
  enum Position : byte {
    Horizontal = 1,
    Vertical = 2,
    Both = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum ScanPointFormat : uint {
    X = 0,
    Cartesian = 1,
    Ply = 2,
    PointStatusInScanDataFile = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum SearchResult : byte {
    TargetFound = 1,
    TargetNotFound = 2,
    TargetNotSet = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum Speed : uint {
    Low = 1,
    Medium = 2,
    High = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum State : uint {
    On = 1,
    Off = 2,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum SuspendableTaskState : uint {
    Idle = 0,
    Suspended = 1,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum TiltAnglesDifferenceStatus : uint {
    Ok = 0,
    NotOk = 1,
    OutOfRange = 2,
    Moving = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Ok is 0 and the default; the value 1 is skipped, so OkButMoving is 2.
  /// </summary>
  enum TiltStatus : byte {
    Ok = 0,
    OkButMoving = 2,
    OutOfRange = 3,
    NotCalibrated = 4,
    ReducedAccuracy = 5,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Single-bit channels, with 32 unused between ScanDistanceMeasurements (16) and TiltInfo (64).
  /// </summary>
  enum TraceMaskImChannel : uint {
    RegMan = 1,
    StateInfo = 2,
    CoordTaskInfo = 4,
    ScanStateInfo = 8,
    ScanDistanceMeasurements = 16,
    TiltInfo = 64,
    ImError = 128,
    Measure = 256,
    Pressure = 512,
    TemperatureCorrection = 1024,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum TraceMaskLoad : uint {
    CpuAndRamLoad = 1,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  enum TrackingMode : byte {
    IdleAngles = 0,
    AnglesOnly = 1,
    Synch = 3,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Rates are codes 1 to 4, not frequencies; (byte)Frequency20Hz is 4.
  /// </summary>
  enum TrackingRate : byte {
    Frequency1Hz = 1,
    Frequency5Hz = 2,
    Frequency10Hz = 3,
    Frequency20Hz = 4,
  }
}

namespace Brimeto.Sally.InstrumentManager {
  /// <summary>
  /// Off takes 1, so each rate is one higher than in TrackingRate: casting
  /// TrackingRate.Frequency5Hz (2) to this enum gives Frequency1Hz.
  /// </summary>
  enum VideoDistanceMode : byte {
    Off = 1,
    Frequency1Hz = 2,
    Frequency5Hz = 3,
    Frequency10Hz = 4,
    Frequency20Hz = 5,
  }
}

namespace Brimeto.Sally.InstrumentManagerService {
  /// <summary>
  /// Shares names with InstrumentManager.EventId but not all of its numbers:
  /// TiltCalibrationComplete is 8 here and 11 there, while BubbleTiltUpdate is 10 in both.
  /// </summary>
  enum EventId : byte {
    MeasureComplete = 2,
    Tracking = 1,
    MeasureUpdate = 3,
    TurnToComplete = 4,
    ChangeFaceComplete = 5,
    InstrumentStatus = 6,
    JoystickTurnComplete = 7,
    BubbleTiltUpdate = 10,
    TiltCalibrationComplete = 8,
    ImStatusEvent = 9,
  }
}

namespace Brimeto.Sally.InstrumentManagerService {
  /// <summary>
  /// Values 1 to 35 are all used. Some names shared with InstrumentManager.FunctionId keep their
  /// number (TurnTo is 8 in both) and others do not (StopPositioning is 33 here and 55 there).
  /// </summary>
  enum FunctionId : byte {
    StartTracking = 3,
    Measure = 1,
    StopTracking = 4,
    SetTiltCompensation = 6,
    TurnTo = 8,
    Stop = 2,
    ChangeFace = 9,
    GetTiltCompensation = 7,
    StartInstrumentStatus = 20,
    StopInstrumentStatus = 21,
    JoystickTurn = 22,
    GetInstrumentLimits = 19,
    TurnToHa = 24,
    TurnToVa = 25,
    SetSurePoint = 26,
    GetSurveyInstrumentData = 27,
    SetHorizontalCircleAdjust = 28,
    GetHorizontalCircleAdjust = 29,
    StartBubbleTilt = 30,
    StopBubbleTilt = 31,
    SetCameraTransformMode = 32,
    EnableFrictionMode = 5,
    DoTimeSync = 12,
    StartPositioningEngine = 10,
    StopPositioningEngine = 11,
    CalibrateTiltOffset = 13,
    GetTiltOffset = 14,
    StopTiltCalibration = 15,
    JoystickTurnRadPerSec = 16,
    GetRunningTasks = 17,
    GetActiveTracking = 18,
    GetInstrumentLimitsV2 = 23,
    StopPositioning = 33,
    StopMeasurement = 34,
    RelativeTurnTo = 35,
  }
}

namespace Brimeto.Sally.Mx35 {
  enum ApplicationType : uint {
    Unknown = 0,
    Edm = 1,
    Pcs = 2,
  }
}

namespace Brimeto.Sally.Mx35 {
  /// <summary>
  /// Starts at 1, so a zero value is not a named result.
  /// </summary>
  enum CrcDescription : uint {
    Correct = 1,
    Incorrect = 2,
    NotChecked = 3,
  }
}

namespace Brimeto.Sally.Mx35 {
  /// <summary>
  /// Values are scattered across 1, 2, 5, 6 and 33, 34, 35, 39; none is 0.
  /// </summary>
  enum EventId : byte {
    UpgradeFirmwareFinished = 33,
    RunJtagFinished = 34,
    EvRunJtagStatus = 35,
    FwUpdateFinished = 1,
    FwUpdateStatus = 2,
    FwUpdateStatusV2 = 39,
    FwUpdateFinishV2 = 6,
    CopyFwBankFinished = 5,
  }
}
