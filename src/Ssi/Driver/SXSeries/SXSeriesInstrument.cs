/*
 * Drives one instrument over its connection, turning calls from the sensor's interfaces into
 * requests, responses and events on an instrument-manager client and two camera clients.
 * InitParameters fills defaults, RegisterInstrumentManager must run before any request helper, the
 * CCB camera must be registered before InitInstrumentData reads its stepper limits, and
 * InitInstrumentData then replaces the defaults with values queried from the instrument.
 * Instrument events arrive in OnImClientFiEvent, are handed to a task, and
 * InterpretImClientFiEvent routes them to handlers that update _data and fire events on the
 * interfaces fetched from _sensor. Scan, panorama and video updates pass through processing queues
 * that download files or forward frames off the event path. When a scan or panorama completes, the
 * handler waits for its queue to drain, compares the files it received with the expected count,
 * and reads the rest through the header file the start response named.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.Contracts;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.XnpProtocol;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Driver.SXSeries.Implementation;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.StatusLight;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Point;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama;
using Brimeto.Ssi.DriverCommon.Interfaces.Scanner;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Driver.XNPCommon;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Utilities.Time;
using Brimeto.Ssi.DriverCommon.Interfaces.Scanner.Points;
using Brimeto.Ssi.Utilities;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Common;
using Brimeto.Xnp.Common.HelpClasses;
using Brimeto.Xnp.Wrapper;
using static Brimeto.Ssi.Driver.SXSeries.SXSeriesSensor;

namespace Brimeto.Ssi.Driver.SXSeries
{
    /// <summary>
    /// Built on the connection taken from the sensor; the sensor is also kept for interface
    /// lookups, error mapping and logging. Most public and internal members are thin wrappers that
    /// send one request and copy fields of the reply.
    /// </summary>
    class SXSeriesInstrument : SallnicusInstrument
    {
        const     int        RegisterFiKey = 0;

        /// <summary>
        /// Owning sensor: source of the connection, of the SsiXxx interfaces that events are fired
        /// on, and of MapToException, which every failed request status goes through.
        /// </summary>
        readonly  SXSeriesSensor _sensor;
        /// <summary>
        /// Name of the header file on the instrument that lists every scan data file; replaced by
        /// each scan start or resume response and read by RecoverFromMissedScanComplete.
        /// </summary>
        string _scanHeaderFileName;
        /// <summary>
        /// Header file listing panorama images, taken from the panorama start response and read
        /// when images must be recovered after completion.
        /// </summary>
        string _panoramaHeaderFileName;
        //          Devices
        IXnpDeviceHandler  _ccbCameraDeviceHandler;
        /// <summary>
        /// Second CCB camera client used for video over UDP; registered only when SupportsUDPVideo
        /// is true, otherwise it stays null and is passed to the camera as null.
        /// </summary>
        IXnpDeviceHandler  _ccbCameraUDPDeviceHandler;
        /// <summary>
        /// Client for the plummet camera device; the plummet user-calibration requests go through
        /// it rather than through the camera object.
        /// </summary>
        IXnpDeviceHandler  _plummetCameraDeviceHandler;
        /// <summary>
        /// Instrument-manager client that every SendRequestToInstrument, SendRequestAndWaitForEvent
        /// and WaitForEvent call uses; null until RegisterInstrumentManager and again after
        /// UnregisterInstrumentManager.
        /// </summary>
        IXnpDeviceHandler  _imDeviceHandler;
        /// <summary>
        /// File numbers of scan data files already parsed and fired; cleared at every scan start,
        /// used to skip files in recovery and to decide in CheckForMissingScanUpdatesAndResolve
        /// whether files are missing.
        /// </summary>
        readonly List<int> _scanFileNumbers = new List<int>( );
        /// <summary>
        /// Keys of panorama images already fired. The queue path adds the estimation's
        /// ImagesCaptured count and the recovery path adds the header's ImageNumber, so both paths
        /// dedupe against the same list.
        /// </summary>
        readonly List<int> _panoramaFileNumbers = new List<int>();
        /// <summary>
        /// Point format chosen at scan start; the instrument is always asked for Cartesian points,
        /// and this value only decides whether parsed points keep their luminance byte.
        /// </summary>
        PointFormatType _scanPointFormatType;

        /// <summary>
        /// Fixed instrument properties: defaults from InitParameters, then limits, accuracies,
        /// camera serials and focus stepper range from InitInstrumentData.
        /// </summary>
        SXSeriesCapabilities        _capabilities;
        /// <summary>
        /// Live state shared by the event handlers and the target, measurement and tracking
        /// methods: pressure, temperature, current angles, precisions, laser and DR flags, lock
        /// state and prism correction.
        /// </summary>
        SXSeriesCurrentData         _data;
        /// <summary>
        /// Camera and laser each keep their own auto-focus wish; SetFocusMode ORs the two, so auto
        /// focus stays on while either requester still wants it.
        /// </summary>
        bool                        _AutoFocusCamera;
        bool                        _AutoFocusLaser;
        /// <summary>
        /// Per-requester wishes for video distance measurement, ORed in SetVideoDistanceMode so
        /// stopping the video does not switch off distances the laser focus still needs.
        /// </summary>
        bool                        _videoDistancesCamera;
        bool                        _videoDistancesLaser;
        /// <summary>
        /// Camera id of the video most recently started by StartVideo.
        /// </summary>
        Brimeto.Sally.CameraS.CameraId _currentCameraId;

        /// <summary>
        /// Per camera, maps the zoom step number used by callers to the instrument's ZoomStep
        /// (instrument zoom and magnification). Filled once per camera by ReadCameraZoomProperties;
        /// StartVideo, ChangeVideo, GetLastZoomLevel and GetMagnificationArray index it directly,
        /// so reading it first is a precondition, since the dictionary indexer throws
        /// KeyNotFoundException for an absent camera.
        /// </summary>
        private Dictionary<CameraInformation, Dictionary<int, Brimeto.Sally.Common.Vision.Camera.ZoomStep>> _zoomMap =
            new Dictionary<CameraInformation, Dictionary<int, Brimeto.Sally.Common.Vision.Camera.ZoomStep>>();
        /// <summary>
        /// One cache per CameraInformation value, all created in the constructor, so the indexer
        /// lookups on it never miss.
        /// </summary>
        private Dictionary<CameraInformation, LastCameraStateCache> _cameraStateCaches =
            new Dictionary<CameraInformation, LastCameraStateCache>();

        /// <summary>
        /// Last video settings the camera accepted for one camera; ApplyVideoChangesExceptZoom
        /// falls back to them for omitted parameters and CaptureImage sends them as the previous
        /// video parameters.
        /// </summary>
        class LastCameraStateCache
        {
            public Int32 LastBrightness;
            public Int32 LastSharpness;
            public WhiteBalanceType LastWhiteBalance;
            /// <summary>
            /// Instrument zoom value, not the caller's step number; 1 until a video start or zoom
            /// change records another.
            /// </summary>
            public Int32 LastZoom = 1;
        }

        /// <summary>
        /// Scan update events are queued here and handled one at a time by
        /// ScanProcessingQueueOnDoWork, which downloads and parses each scan file.
        /// </summary>
        readonly ProcessingQueue<Brimeto.Sally.InstrumentManager.ScanUpdate_Event> _scanProcessingQueue;
        /// <summary>
        /// Video frames from both cameras are queued here before being fired on the vision
        /// interface.
        /// </summary>
        readonly ProcessingQueue<Brimeto.Sally.Common.Vision.VideoEventArg> _videoProcessingQueue;
        /// <summary>
        /// Panorama update events are queued here; each work item downloads one image file from the
        /// instrument.
        /// </summary>
        readonly ProcessingQueue<Brimeto.Sally.Panorama.PanoramaUpdate_Event> _panoramaProcessingQueue;

        const double StandardBrimetoTempKelvin = 293.15;
        const double StandardTempKelvin = 273.15;
        /// <summary>
        /// Pressure reported by GetPressure until the first instrument status event arrives.
        /// </summary>
        const double StandardPressureMilliBar = 1013.25;

        /// <summary>
        /// Properties of the last video frame handled by the video queue; null when no video has
        /// been seen or after StopVideo. Camera calibration uses it to check that video runs on the
        /// right camera, to read video distances and to get the plummet camera's principal
        /// distance.
        /// </summary>
        Brimeto.Sally.CameraS.ImgProperties2 _lastImageProperties = null;

        /// <summary>
        /// Wires the three processing queues to their handlers, sets the default scan header name
        /// and creates a camera state cache for every camera value; no request is sent here.
        /// </summary>
        public SXSeriesInstrument ( SXSeriesSensor sensor ) : base ( sensor.XnpConnection )
        {
            _sensor = sensor;

            _scanProcessingQueue = new ProcessingQueue<Brimeto.Sally.InstrumentManager.ScanUpdate_Event>();
            _scanProcessingQueue.DoWork += ScanProcessingQueueOnDoWork;
            _scanProcessingQueue.WorkException += ScanProcessingQueueOnWorkException;

            _videoProcessingQueue = new ProcessingQueue<Brimeto.Sally.Common.Vision.VideoEventArg>();
            _videoProcessingQueue.DoWork += VideoProcessingQueueOnDoWork;
            _videoProcessingQueue.WorkException += VideoProcessingQueueOnWorkException;
            // At most two frames may wait, so a slow consumer cannot build up a backlog of video
            // frames.
            _videoProcessingQueue.MaxQueueSize = 2;

            _panoramaProcessingQueue = new ProcessingQueue<Brimeto.Sally.Panorama.PanoramaUpdate_Event>();
            _panoramaProcessingQueue.DoWork += PanoramaProcessingQueueOnDoWork;
            _panoramaProcessingQueue.WorkException += PanoramaProcessingQueueOnWorkException;

            _scanHeaderFileName = "ScanHeaderFile.xnp";
            
            // Covers every enum value, which is what lets later code index _cameraStateCaches
            // without a ContainsKey check.
            foreach (var cameraInfo in System.Enum.GetValues(typeof(CameraInformation)).Cast<CameraInformation>())
            {
                _cameraStateCaches[cameraInfo] = new LastCameraStateCache();
            }
        }

        /// <summary>
        /// Managed teardown only when disposing is true: stops all three queues, empties the zoom
        /// map so it would be read again, and disposes whichever camera objects exist; client
        /// registrations are left to the Unregister methods.
        /// </summary>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing == false ) { return; }

            _scanProcessingQueue.Stop ( );
            _videoProcessingQueue.Stop ( );
            _panoramaProcessingQueue.Stop ( );
            _zoomMap.Clear();

            if ( CcbCamera != null )
            {
                CcbCamera.Dispose ( );
            }
            if ( PlummetCamera != null )
            {
                PlummetCamera.Dispose ( );
            }
        }

        /// <summary>
        /// Both are -1 from InitParameters until InitInstrumentData derives them from the
        /// instrument's group refraction index.
        /// </summary>
        internal double CarrierWaveLength{get{return _capabilities.CarrierWaveLength;}}
        internal double RefractiveIndex{get{return _capabilities.RefractiveIndex;}}

        /// <summary>
        /// The scan range in vertical angle starts at 0 and ends at the F1 scan limit read in
        /// InitInstrumentData.
        /// </summary>
        public  double VerticalScanLimitMin{get{return 0;}}
        public  double VerticalScanLimitMax{get{return _capabilities.VerticalScanLimitMax;}}

        /// <summary>
        /// Face 1 spans vertical angles 0 to the F1 position limit; face 2 spans the F2 position
        /// limit to 2π. All limits are in radians as read from the instrument.
        /// </summary>
        public  double VerticalAngleLimitMaxF1{get{return _capabilities.VerticalAngleLimitMaxF1;}}
        public  double VerticalAngleLimitMinF1{get{return 0;}}
        public  double VerticalAngleLimitMaxF2{get{return 2*Math.PI;}}
        public  double VerticalAngleLimitMinF2{get{return _capabilities.VerticalAngleLimitMinF2;}}
        /// <summary>
        /// Joystick speed limits as read from the instrument, in the same unit JoystickTurn passes
        /// on (radians per second).
        /// </summary>
        public  double HorizontalJoystickSpeedLimitMax{get{return _capabilities.JoystickHaSpeedLimit;}}
        public  double VerticalJoystickSpeedLimitMax{get{return _capabilities.JoystickVaSpeedLimit;}}

        /// <summary>
        /// Serials come from the connection's capability list in InitInstrumentData; a camera
        /// missing from that list keeps the empty string set by InitParameters.
        /// </summary>
        public string CameraMeasureSerial{get{return _capabilities.CameraMeasureSerial;}}
        public string CameraTeleSerial{get{return _capabilities.CameraTeleSerial;}}
        public string CameraPlummetSerial{get{return _capabilities.CameraPlummetSerial;}}
        public string CameraPanoramaSerial{get{return _capabilities.CameraPanoramaSerial;}}
        public string CameraOverviewSerial{get{return _capabilities.CameraOverviewSerial;}}

        /// <summary>
        /// Servo focus stepper range read from the CCB camera at the end of InitInstrumentData.
        /// </summary>
        public int ServoFocusLimitMin{get{return _capabilities.ServoFocusStepMinimum;}}
        public int ServoFocusLimitMax{get{return _capabilities.ServoFocusStepMaximum;}}

        /// <summary>
        /// Camera object for every camera except the plummet camera (see GetXnpCamera); null until
        /// RegisterCcbCamera and after UnregisterCcbCamera.
        /// </summary>
        Brimeto.Sally.Common.Vision.Camera CcbCamera{get;set;}

        /// <summary>
        /// Camera object for the plummet camera only; null until RegisterPlummetCamera.
        /// </summary>
        Brimeto.Sally.Common.Vision.Camera PlummetCamera{get;set;}

        /// <summary>
        /// Picks the constant and ppm accuracy for the target kind and measuring mode and returns
        /// constant plus the scale error at slope distance sd. With a scale s = 1.000002, a 0.001 m
        /// constant and sd = 500 m the result is 0.001 + |500·1.000002 − 500| = 0.002 m.
        /// </summary>
        private double CalculateDistanceAccuracy ( bool isDR, bool isTracking, double sd )
        {
            double edmConstAccuracy;
            double edmSfPpm;
            if ( isDR )
            {
                if ( isTracking )
                {
                    edmConstAccuracy = _capabilities.DRTrackingEDMAccuracy;
                    edmSfPpm = _capabilities.DRTrackingEDMAccuracyPPM;
                }
                else
                {
                    edmConstAccuracy = _capabilities.DRSingleEDMAccuracy;
                    edmSfPpm = _capabilities.DRSingleEDMAccuracyPPM;
                }
            }
            else
            {
                if ( isTracking )
                {
                    edmConstAccuracy = _capabilities.PrismTrackingEDMAccuracy;
                    edmSfPpm = _capabilities.PrismTrackingEDMAccuracyPPM;
                }
                else
                {
                    edmConstAccuracy = _capabilities.PrismSingleEDMAccuracy;
                    edmSfPpm = _capabilities.PrismSingleEDMAccuracyPPM;
                }
            }

            // Math.Abs keeps the ppm term positive, so the total never falls below the constant
            // part.
            return edmConstAccuracy + Math.Abs ( sd * Helper.PPM2Scale ( edmSfPpm ) - sd );
        }

        /// <summary>
        /// Same four-way choice as CalculateDistanceAccuracy, but for angle accuracies in radians;
        /// nothing is computed.
        /// </summary>
        private void GetAngleAccuracy ( bool isDR, bool isTracking, out double haAccuracy, out double vaAccuracy )
        {
            if ( isDR )
            {
                if ( isTracking )
                {
                    haAccuracy = _capabilities.DRTrackingAngleAccuracyHA;
                    vaAccuracy = _capabilities.DRTrackingAngleAccuracyVA;
                }
                else
                {
                    haAccuracy = _capabilities.DRSingleAngleAccuracyHA;
                    vaAccuracy = _capabilities.DRSingleAngleAccuracyVA;
                }
            }
            else
            {
                if ( isTracking )
                {
                    haAccuracy = _capabilities.PrismTrackingAngleAccuracyHA;
                    vaAccuracy = _capabilities.PrismTrackingAngleAccuracyVA;
                }
                else
                {
                    haAccuracy = _capabilities.PrismSingleAngleAccuracyHA;
                    vaAccuracy = _capabilities.PrismSingleAngleAccuracyVA;
                }

            }
        }

        #region construct, initialize

        /// <summary>
        /// Resets state to known values before the instrument is queried: 1013.25 pressure and 20
        /// degrees temperature, 0.001 precisions, laser and DR off, no lock, no prism correction,
        /// -1 wavelength and refractive index, 2 m to 5000 m range, zero accuracies, empty camera
        /// serials and no service needed.
        /// </summary>
        internal void InitParameters ( )
        {
            _data.LatestPressure = StandardPressureMilliBar;
            _data.LatestTemperature = 20.0;

            _data.CurrentDistancePrecision = 0.001;
            _data.CurrentDirectionalPrecision = 0.001;
            _data.IsLaserOn = false;
            _data.IsDROn = false;
            _data.IsDistanceTrackingOn = false;
            _data.TargetLocked = false;
            _data.PrismCorrection = PrismCorrectionType.Off;

            _capabilities.CarrierWaveLength = -1;
            _capabilities.RefractiveIndex = -1;
            _capabilities.MinDistanceLimit = 2;
            _capabilities.MaxDistanceLimit = 5000;
            _capabilities.DRSingleEDMAccuracy = 0;
            _capabilities.DRSingleEDMAccuracyPPM = 0;
            _capabilities.DRSingleAngleAccuracyHA = 0;
            _capabilities.DRSingleAngleAccuracyVA = 0;
            _capabilities.DRTrackingEDMAccuracy = 0;
            _capabilities.DRTrackingEDMAccuracyPPM = 0;
            _capabilities.DRTrackingAngleAccuracyHA = 0;
            _capabilities.DRTrackingAngleAccuracyVA = 0;
            _capabilities.PrismSingleEDMAccuracy = 0;
            _capabilities.PrismSingleEDMAccuracyPPM = 0;
            _capabilities.PrismSingleAngleAccuracyHA = 0;
            _capabilities.PrismSingleAngleAccuracyVA = 0;
            _capabilities.PrismTrackingEDMAccuracy = 0;
            _capabilities.PrismTrackingEDMAccuracyPPM = 0;
            _capabilities.PrismTrackingAngleAccuracyHA = 0;
            _capabilities.PrismTrackingAngleAccuracyVA = 0;
            _capabilities.CameraMeasureSerial = string.Empty;
            _capabilities.CameraTeleSerial = string.Empty;
            _capabilities.CameraOverviewSerial = string.Empty;
            _capabilities.CameraPanoramaSerial = string.Empty;
            _capabilities.CameraPlummetSerial = string.Empty;
            _capabilities.ServiceRequired = false;
        }

        /// <summary>
        /// Reads limits, survey data, camera serials and the service flag from the instrument, then
        /// the focus stepper range from the CCB camera. It needs the instrument-manager client
        /// registered and CcbCamera not null, because GetStepperLimits calls CcbCamera directly.
        /// </summary>
        internal void InitInstrumentData ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetInstrumentLimitsV2_Response>(new Brimeto.Sally.InstrumentManager.GetInstrumentLimitsV2_Request ( ), out var limitsResponse);
            _capabilities.VerticalScanLimitMax = limitsResponse.F1ScanLimit;
            _capabilities.VerticalAngleLimitMaxF1 = limitsResponse.F1PositionLimit;
            _capabilities.VerticalAngleLimitMinF2 = limitsResponse.F2PositionLimit;
            _capabilities.JoystickHaSpeedLimit = limitsResponse.JoystickHaSpeedLimit;
            _capabilities.JoystickVaSpeedLimit = limitsResponse.JoystickVaSpeedLimit;
            
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetSurveyInstrumentData_Response>(new Brimeto.Sally.InstrumentManager.GetSurveyInstrumentData_Request (  ), out var surveyData);
            // Both values are the group refraction index multiplied by a fixed factor; -1 from
            // InitParameters is replaced here.
            _capabilities.CarrierWaveLength = surveyData.GroupRefractionIndex * 0.2695780903034789;
            _capabilities.RefractiveIndex = surveyData.GroupRefractionIndex * 0.9317755415316391;
            _capabilities.MinDistanceLimit = surveyData.DrMinRangeInMeter;
            _capabilities.MaxDistanceLimit = surveyData.DrMaxRangeInMeter;
            _capabilities.DRSingleEDMAccuracy = surveyData.DrPrecision.EdmPrecisionInMeter;
            _capabilities.DRSingleEDMAccuracyPPM = surveyData.DrPrecision.EdmPrecisionInPpm;
            _capabilities.DRSingleAngleAccuracyHA = surveyData.DrPrecision.HaPrecisionInRadians;
            _capabilities.DRSingleAngleAccuracyVA = surveyData.DrPrecision.VaPrecisionInRadians;
            _capabilities.DRTrackingEDMAccuracy = surveyData.DrTrackingPrecision.EdmPrecisionInMeter;
            _capabilities.DRTrackingEDMAccuracyPPM = surveyData.DrTrackingPrecision.EdmPrecisionInPpm;
            _capabilities.DRTrackingAngleAccuracyHA = surveyData.DrTrackingPrecision.HaPrecisionInRadians;
            _capabilities.DRTrackingAngleAccuracyVA = surveyData.DrTrackingPrecision.VaPrecisionInRadians;
            _capabilities.PrismSingleEDMAccuracy = surveyData.PrismPrecision.EdmPrecisionInMeter;
            _capabilities.PrismSingleEDMAccuracyPPM = surveyData.PrismPrecision.EdmPrecisionInPpm;
            _capabilities.PrismSingleAngleAccuracyHA = surveyData.PrismPrecision.HaPrecisionInRadians;
            _capabilities.PrismSingleAngleAccuracyVA = surveyData.PrismPrecision.VaPrecisionInRadians;
            _capabilities.PrismTrackingEDMAccuracy = surveyData.PrismTrackingPrecision.EdmPrecisionInMeter;
            _capabilities.PrismTrackingEDMAccuracyPPM = surveyData.PrismTrackingPrecision.EdmPrecisionInPpm;
            _capabilities.PrismTrackingAngleAccuracyHA = surveyData.PrismTrackingPrecision.HaPrecisionInRadians;
            _capabilities.PrismTrackingAngleAccuracyVA = surveyData.PrismTrackingPrecision.VaPrecisionInRadians;

            // Capabilities not matched below leave the defaults from InitParameters, so a missing
            // camera keeps an empty serial and a missing maintenance entry keeps ServiceRequired
            // false.
            foreach ( var capability in this.Connection.FunctionalCapabilities )
            {
                // The capability id is cast through ushort to the instrument's own capability
                // enum, matching by numeric value.
                switch ((Brimeto.Sally.SallyInstrument.CapabilityId)(ushort)capability.Id)
                {
                case Brimeto.Sally.SallyInstrument.CapabilityId.HwCsbTele:
                    _capabilities.CameraTeleSerial = capability.Serial;
                    break;
                case Brimeto.Sally.SallyInstrument.CapabilityId.HwCsbMeasure:
                    _capabilities.CameraMeasureSerial = capability.Serial;
                    break;
                case Brimeto.Sally.SallyInstrument.CapabilityId.HwCsbOverview:
                    _capabilities.CameraOverviewSerial = capability.Serial;
                    break;
                case Brimeto.Sally.SallyInstrument.CapabilityId.HwCsbPanorama:
                    _capabilities.CameraPanoramaSerial = capability.Serial;
                    break;
                case Brimeto.Sally.SallyInstrument.CapabilityId.HwCsbCameraPlum:
                    _capabilities.CameraPlummetSerial = capability.Serial;
                    break;
                case Brimeto.Sally.SallyInstrument.CapabilityId.FuncMaintenanceService:
                    // Service is flagged when either the validity or the user calibration status
                    // is NotOk.
                    _capabilities.ServiceRequired = capability.Valid == CapabilityStatus.NotOk ||
                                                    capability.UserCalibrated == CapabilityStatus.NotOk;
                    break;

                }
            }
            
            // Written straight into the capability fields; an error status throws the mapped
            // exception and leaves the earlier fields already filled.
            GetStepperLimits(out _capabilities.ServoFocusStepMinimum, out _capabilities.ServoFocusStepMaximum);
        }

        /// <summary>
        /// Registers the instrument-manager client at instance 0 and subscribes to its events;
        /// every request helper in this class uses the handler this creates.
        /// </summary>
        internal void RegisterInstrumentManager ( )
        {
            _sensor.XnpConnection.RegisterClient ( (byte) Brimeto.Sally.Sally.DeviceType.InstrumentManager, 0u, out _imDeviceHandler );
            _imDeviceHandler.FiEvent += OnImClientFiEvent;
        }

        /// <summary>
        /// Throws when no client was ever registered. The device is removed only while the
        /// connection is up, but the event is unsubscribed and the handler cleared in every case.
        /// </summary>
        internal void UnregisterInstrumentManager ( )
        {
            if ( _imDeviceHandler == null )
            {
                throw new InvalidOperationException ( "Device handler object must not be null." );
            }

            if ( _sensor.XnpConnection.IsConnected )
            {
                _sensor.XnpConnection.RemoveDevice ( (byte) Brimeto.Sally.Sally.DeviceType.InstrumentManager, 0u );
            }

            _imDeviceHandler.FiEvent -= OnImClientFiEvent;
            _imDeviceHandler = null;
        }

        #endregion

        #region capabilities

        /// <summary>
        /// Converts the instrument's capability id to the core enum by numeric value and asks the
        /// base class.
        /// </summary>
        private bool Supports ( Brimeto.Sally.SallyInstrument.CapabilityId capability )
        {
            return base.Supports ( (Brimeto.Core.CoreCommon.CapabilityId) capability );
        }

        internal bool SupportsWifi ( )
        {
            return Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainWifiAp ) || Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainWiFi ) || Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainWifiApWpa2 ) || true;
        }

        /// <summary>
        /// True when the long-range radio capability is reported; GetRadioSettings and
        /// SetRadioSettings act on that radio's configuration.
        /// </summary>
        internal bool SupportsRadio ( )
        {
            return Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainLongRangeRadio );
        }

        internal bool SupportsSXEx ( )
        {
            return Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainSxGeneration2 );
        }
        internal bool SupportsHaLow ( )
        {
            return Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainHalowAp );
        }
        #endregion

        #region Events
        
        /// <summary>
        /// True when any running task has the given id; an empty task list gives false.
        /// </summary>
        bool TaskRuns ( Brimeto.Sally.InstrumentManager.GetRunningTasks_Response response, Brimeto.Sally.InstrumentManager.ImTask task )
        {
            return response.ImTasks.Any ( t => t.TaskId == task );
        }

        /// <summary>
        /// One running-tasks query fills most flags. Extra queries are sent only when they matter:
        /// the scan state only when neither scan nor panorama runs, and the tracking mode only when
        /// a tracking task exists, so ScanSuspended, IdleAnglesRunning and SyncTrackingRunning
        /// otherwise stay false.
        /// </summary>
        SXSeriesInternalStates GetInternalStates ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetRunningTasks_Response>(new Brimeto.Sally.InstrumentManager.GetRunningTasks_Request(), out var response);
            var returnValue = new SXSeriesInternalStates
                              {
                                  IdleAnglesRunning = false, //  update later
                                  SyncTrackingRunning = false,//  update later
                                  InstrumentStatusRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.InstrumentStatus ),
                                  JoystickRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.Joystick ),
                                  ServoRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.TurnTo ),
                                  MeasurementRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.Measure ),
                                  ScanRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.Scanning ),
                                  TiltRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.TiltBubble ),
                                  TiltCalibrationRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.TiltCalibration ),
                                  TrackerCalibrationRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.TrackerCalibration ),
                                  SearchRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.Search ),
                                  PanoramaRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.Panorama ),
                                  CameraCalibrationRunning = TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.AutoCameraCalibration )
                              };
            
            // A suspended scan is not reported as running, so its state is asked only when no scan
            // or panorama task is active.
            if ( returnValue.ScanRunning == false && returnValue.PanoramaRunning == false )
            {
                SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetScanState_Response>(new Brimeto.Sally.InstrumentManager.GetScanState_Request(), out var getScanStateResponse);
                returnValue.ScanSuspended = getScanStateResponse.State == Brimeto.Sally.InstrumentManager.SuspendableTaskState.Suspended;
            }


            // Idle angles and synchronous tracking share one tracking task and are told apart by
            // the active tracking mode.
            if ( TaskRuns ( response, Brimeto.Sally.InstrumentManager.ImTask.Tracking ) )
            {
                SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetActiveTracking_Response>(new Brimeto.Sally.InstrumentManager.GetActiveTracking_Request(), out var getActiveTrackingResponse);
                returnValue.IdleAnglesRunning = getActiveTrackingResponse.IsActive == true && getActiveTrackingResponse.Mode == Brimeto.Sally.InstrumentManager.TrackingMode.IdleAngles;
                returnValue.SyncTrackingRunning = getActiveTrackingResponse.IsActive == true && getActiveTrackingResponse.Mode == Brimeto.Sally.InstrumentManager.TrackingMode.Synch;
            }
            return returnValue;
        }

        /// <summary>
        /// Aligns the interfaces with what the instrument is actually doing. With fromLinkDown true
        /// it restarts the status stream if needed, reports running tasks to measurement, joystick
        /// and servo, cancels every running calibration and stops searches. With fromLinkDown false
        /// it stops joystick, positioning and status tasks left running on the instrument. Tilt,
        /// tracking, scanner, panorama and servo focus state are then aligned in both cases.
        /// </summary>
        internal void InitFromInternalStates ( bool fromLinkDown )
        {
            var internalStates = GetInternalStates ( );

            if ( fromLinkDown )
            {
                if ( internalStates.InstrumentStatusRunning == false )
                {
                    // Without the status stream pressure and temperature would stop updating, so
                    // it is restarted when the instrument no longer runs it.
                    StartInstrumentDataAndGetFirstEvent ( );
                }

                var measurement = _sensor.GetInterfaceInternal<SsiMeasurement> ( );
                var joystick = _sensor.GetInterfaceInternal<SsiJoystick> ( );
                var servo = _sensor.GetInterfaceInternal<SsiServo> ( );
                var calibration = _sensor.GetInterfaceInternal<SsiCalibration> ( );
                var search = _sensor.GetInterfaceInternal<SsiSearch> ( );

                // Only the case "interface says measuring, instrument has no measure task" is
                // corrected; the flag passed is therefore false.
                if ( measurement != null &&
                     internalStates.MeasurementRunning == false &&
                     measurement.MeasurementState == Ssi.Interfaces.TotalStation.Observations.MeasurementState.Measuring )
                {
                    measurement.UpdateMeasureState ( internalStates.MeasurementRunning );
                }

                if ( joystick != null )
                {
                    joystick.UpdateJoystickState ( internalStates.JoystickRunning );
                }

                if ( servo != null )
                {
                    servo.UpdateServoState ( internalStates.ServoRunning );
                }

                // Calibrations are not resumed: each one still running on the instrument is
                // cancelled, then the interface's own running calibrations are stopped.
                if ( calibration != null )
                {
                    if ( internalStates.TiltCalibrationRunning )
                    {
                        CancelTiltCalibration ( );
                    }
                    if ( internalStates.TrackerCalibrationRunning )
                    {
                        CancelTrackerCalibration ( );
                    }
                    if ( internalStates.CameraCalibrationRunning )
                    {
                        CancelCameraCalibration ( );
                    }
                    calibration.StopRunningCalibrations ( );
                }

                if ( search != null )
                {
                    search.StopRunningSearch ( internalStates.SearchRunning );
                }
            }
            else
            {
                if ( internalStates.JoystickRunning )
                {
                    StopJoystick ( );
                }
                if ( internalStates.ServoRunning )
                {
                    StopPositioning ( );
                }
                if ( internalStates.InstrumentStatusRunning )
                {
                    StopInstrumentData ( );
                }
            }

            var tilt = _sensor.GetInterfaceInternal<SsiTilt> ( );
            if ( tilt != null )
            {
                tilt.UpdateTiltState ( internalStates.TiltRunning );
            }

            var tracking = _sensor.GetInterfaceInternal<SsiTracking> ( );
            if ( tracking != null )
            {
                tracking.UpdateTrackingState ( internalStates.SyncTrackingRunning );
            }

            var scanner = _sensor.GetInterfaceInternal<SsiScanner> ( );
            if ( scanner != null )
            {
                // Instrument scanning but interface not: the interface is forced to Scanning so
                // later updates and the completion are accepted.
                if ( internalStates.ScanRunning && scanner.ScanningState != ScanState.Scanning )
                {
                    scanner.InjectScanningState ( ScanState.Scanning );
                }

                if ( internalStates.ScanSuspended && scanner.ScanningState != ScanState.Suspended )
                {
                    scanner.InjectScanningState ( ScanState.Suspended );
                }

                // Interface scanning but instrument idle means the completion was missed. After a
                // link loss the files not yet received are read through the header file and the
                // scan is completed as Stopped; otherwise the interface is simply set to Idle.
                if ( internalStates.ScanRunning == false && scanner.ScanningState == ScanState.Scanning )
                {
                    if ( fromLinkDown )
                    {
                        RecoverFromMissedScanComplete ( );
                        CompleteScan ( null, Brimeto.Sally.InstrumentManager.CompletionStatus.Stopped );
                    }
                    else
                    {
                        scanner.InjectScanningState ( ScanState.Idle );
                    }
                }
            }

            var vision = _sensor.GetInterfaceInternal<SsiVision>();
            if (vision != null)
            {
                // True when any camera with the panoramic feature reports its panorama as Started.
                bool instInPano = vision.ListAvailableCameras().Select(camInfo => vision.GetCamera(camInfo))
                    .Where(cam => cam.HasFeature(CameraFeatureType.Panoramic))
                    .Select(cam => cam.GetFeature<ICameraFeaturePanorama>(CameraFeatureType.Panoramic))
                    .Any(pano => pano.State == PanoramaState.Started);
                if (internalStates.PanoramaRunning && !instInPano)
                {
                    // A running panorama found on the instrument is reported on the FaceTele
                    // camera.
                    vision.InjectPanoramaState(CameraInformation.FaceTele, PanoramaState.Started);
                }

                // Panorama ended on the instrument while the interface still shows it running:
                // after a link loss the missing images are fetched and completion is fired;
                // otherwise every panoramic camera is set back to Ready.
                if (!internalStates.PanoramaRunning & instInPano)
                {
                    if (fromLinkDown)
                    {
                        RecoverFromMissedPanoramaComplete();
                        CompletePanorama(null);
                    }
                    else
                    {
                        foreach (var camInfo in vision.ListAvailableCameras().Where(camInfo =>
                            vision.GetCamera(camInfo).HasFeature(CameraFeatureType.Panoramic)))
                        {
                            vision.InjectPanoramaState(camInfo, PanoramaState.Ready);
                        }
                    }
                }
            }

            var servoFocus = _sensor.GetInterfaceInternal<SsiServoFocusAdvanced>();
            if (servoFocus != null)
            {
                servoFocus.UpdateServoFocusState(false); // there is no comparable state to sally
            }
        }

        /// <summary>
        /// Starts the slow instrument status stream and waits, up to the first-status timeout, for
        /// the first status event so pressure and temperature hold instrument values when this
        /// returns. A ClientSoftwareError status is not thrown; every other failure is mapped to an
        /// exception.
        /// </summary>
        internal void StartInstrumentDataAndGetFirstEvent ( )
        {
            var requestInfo = _imDeviceHandler.SendRequestAndWaitForFiEvent<Brimeto.Sally.InstrumentManager.StartInstrumentStatus_Response, Brimeto.Sally.InstrumentManager.InstrumentStatus_Event>
                ( new Brimeto.Sally.InstrumentManager.StartInstrumentStatus_Request { Mode = Brimeto.Sally.InstrumentManager.InstrumentStatusMode.Slow }
                , DefaultTimeouts.FirstInstrumentStatusTimeoutMs
                , out var response
                , out var instrumentStatusEvent);

            if ( !requestInfo.IsOk && requestInfo.Status != RequestStatus.ClientSoftwareError )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            HandleInstrumentStatusEvent ( instrumentStatusEvent );
        }

        internal void StopInstrumentData ( )
        {
            // Stops the status stream; pressure and temperature then keep their last values.
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopInstrumentStatus_Request(  ));
        }

        internal void StopPositioning ( )
        {
            // Stops any servo positioning without waiting for a completion event.
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopPositioning_Request(  ));
        }

        // ReSharper disable once UnusedMember.Global
        internal void StopMeasurement ( )
        {
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopMeasurement_Request(  ));
        }

        #endregion

        #region Service, Radio

        /// <summary>
        /// True when the instrument reports a maintenance service date.
        /// </summary>
        internal bool SupportsServiceInfo ( )
        {
            return Supports ( Brimeto.Sally.SallyInstrument.CapabilityId.MainMaintenanceServiceDate );
        }

        /// <summary>
        /// Converts the service date held by the connection to a UTC DateTime with a zero time
        /// offset.
        /// </summary>
        public DateTime NextServiceTime ( )
        {
            DateTime time;
            Helper.SyncTimeToUtcDateTime ( Connection.SensorServiceDate, TimeSpan.Zero, out time );
            return time;
        }

        /// <summary>
        /// Value set from the maintenance capability in InitInstrumentData; false until then.
        /// </summary>
        public bool ServiceRequired ( )
        {
            return _capabilities.ServiceRequired;
        }

        /// <summary>
        /// The connection method takes the network id first and the channel second, the reverse of
        /// this method's parameters.
        /// </summary>
        internal void GetRadioSettings ( out int channel, out int networkId )
        {
            _sensor.XnpConnection.GetCirronetConfiguration ( out networkId, out channel );
        }

        /// <summary>
        /// Parameters are passed to the connection in its network-id-then-channel order.
        /// </summary>
        public void SetRadioSettings ( int channel, int networkId )
        {
            _sensor.XnpConnection.SetCirronetConfiguration ( networkId, channel );
        }
        internal void GetHaLowSettings ( out UInt32 channel )
        {
            channel = _sensor.XnpConnection.GetHaLowChannel();
        }
        #endregion


        #region Authentication

        /// <summary>
        /// PIN handling is delegated unchanged to the connection.
        /// </summary>
        public void SetAuthentication ( string pin )
        {
            _sensor.XnpConnection.SetPin ( pin );
        }

        public void GetAuthentication ( out string pin, out string puk )
        {
            _sensor.XnpConnection.GetPinPuk ( out pin, out puk );
        }

        public Brimeto.Core.SupervisorManagement.PinPukStatus GetAuthenticationStatus ( )
        {
            return _sensor.XnpConnection.GetPinPukStatus ( );
        }

        #endregion

        #region Telescope

        /// <summary>
        /// Pressure and temperature support come from separate capabilities; GetPressure and
        /// GetTemperature return cached values either way.
        /// </summary>
        internal bool SupportsPressure ( )
        {
            return Supports( Brimeto.Sally.SallyInstrument.CapabilityId.MainPressure );
        }

        internal bool SupportsTemperature ( )
        {
            return Supports( Brimeto.Sally.SallyInstrument.CapabilityId.MainTemperature );
        }

        /// <summary>
        /// Latest pressure from a status event, or the standard value set by InitParameters before
        /// any event.
        /// </summary>
        public double GetPressure ( )
        {
            return _data.LatestPressure;
        }

        /// <summary>
        /// Latest temperature in degrees from a status event, or 20.0 before any event.
        /// </summary>
        public double GetTemperature ( )
        {
            return _data.LatestTemperature;
        }

        /// <summary>
        /// The status event carries tenths. Pressure is read as unsigned and temperature as signed,
        /// so below-zero temperatures survive: raw 10132 becomes 1013.2 and raw −55 becomes −5.5.
        /// </summary>
        void HandleInstrumentStatusEvent ( Brimeto.Sally.InstrumentManager.InstrumentStatus_Event instrumentStatusEvent )
        {
            _data.LatestPressure = ( ushort ) instrumentStatusEvent.AirPressure / 10.0;
            _data.LatestTemperature = ( short ) instrumentStatusEvent.Temperature / 10.0;
        }

        /// <summary>
        /// Horizontal circle offset in radians, as reported by the instrument.
        /// </summary>
        public double GetHorizontalAngleOffset ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetHorizontalCircleAdjust_Response>(new Brimeto.Sally.InstrumentManager.GetHorizontalCircleAdjust_Request(  ), out var response);
            return response.HaDeltaRadians;
        }

        public void SetHorizontalAngleOffset ( double haOffset )
        {
            // The offset is sent as given, without angle normalisation.
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.SetHorizontalCircleAdjust_Request((TD64)haOffset));
        }

        /// <summary>
        /// Copies the sighting and trunnion offsets from the instrument's current tilt calibration.
        /// </summary>
        internal void GetTiltCalibrationOffset ( out SXSeriesTiltOffset error )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetTiltCalibrationOffset_Response>(new Brimeto.Sally.InstrumentManager.GetTiltCalibrationOffset_Request(  ), out var response);
            error.Sighting = response.Offset.Sighting;
            error.Trunnion = response.Offset.Trunnion;
        }

        /// <summary>
        /// Runs an eight-point tilt calibration and blocks until its completion event or the tilt
        /// calibration timeout.
        /// </summary>
        internal void CalibrateTiltOffset ( )
        {
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.TiltCalibrationComplete_Event>(new Brimeto.Sally.InstrumentManager.CalibrateTiltOffset_Request(Brimeto.Sally.InstrumentManager.CalibrationPoints.Eight), DefaultTimeouts.TiltCalibrationTimeoutMs, out _);
        }

        internal void CancelTiltCalibration ( )
        {
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopTiltCalibration_Request(  ));
        }

        /// <summary>
        /// Copies the tracker's stored horizontal and vertical collimation error.
        /// </summary>
        internal void GetTrackerCollimationError ( out SXSeriesCollimationError error )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetTrackerCollimationError_Response>(new Brimeto.Sally.InstrumentManager.GetTrackerCollimationError_Request(  ), out var response);
            error.Ha = response.Error.HorizontalAngle;
            error.Va = response.Error.VerticalAngle;
        }

        /// <summary>
        /// Starts the tracker collimation calculation and blocks until its completion event, which
        /// is returned to the caller.
        /// </summary>
        internal Brimeto.Sally.InstrumentManager.TrackerCollimationErrorCalcComplete_Event CalculateTrackerCollimationError ( )
        {
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.TrackerCollimationErrorCalcComplete_Event>(new Brimeto.Sally.InstrumentManager.CalculateTrackerCollimationError_Request(), DefaultTimeouts.TrackerCalibrationTimeoutMs, out var response);
            return response;
        }

        internal void CancelTrackerCalibration ( )
        {
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopTrackerCollimationErrorCalc_Request(  ));
        }

        internal void SetTrackerCollimationError ( Brimeto.Sally.InstrumentManager.CollimationError error )
        {
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.SetTrackerCollimationError_Request(error));
        }

        /// <summary>
        /// Writes a zero horizontal and vertical error, clearing the tracker collimation
        /// correction.
        /// </summary>
        internal void ResetTrackerCollimationError ( )
        {
            var request = new Brimeto.Sally.InstrumentManager.SetTrackerCollimationError_Request
            {
                Error = new Brimeto.Sally.InstrumentManager.CollimationError ( (TD64) 0d, (TD64) 0d )
            };

            SendRequestToInstrument ( request );
        }

        /// <summary>
        /// True when any one camera supports automatic calibration.
        /// </summary>
        internal bool SupportsAutomaticCameraCalibration ( )
        {
            return
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainOverviewCameraAutoCalibration) ||
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainMeasureCameraAutoCalibration) ||
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTeleCameraAutoCalibration) ||
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainPlummetCameraAutoCalibration);
        }

        /// <summary>
        /// Maps each single camera to its own auto-calibration capability; FaceTele and
        /// FootPrintAndTeleLaserPointer have no entry and give false.
        /// </summary>
        internal bool SupportsAutomaticCameraCalibration(CameraInformation cameraInfo)
        {
            switch (cameraInfo)
            {
                case CameraInformation.FaceTeleLowZoom:
                    return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTeleCameraAutoCalibration);
                case CameraInformation.FaceMeasuringOverview:
                    return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainMeasureCameraAutoCalibration);
                case CameraInformation.FaceWideAngle:
                    return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainOverviewCameraAutoCalibration);
                case CameraInformation.FootPrint:
                    return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainPlummetCameraAutoCalibration);
            }

            return false;
        }

        /// <summary>
        /// Requires running video on the camera being calibrated, checked through
        /// _lastImageProperties. When a required distance is given and warnings are not ignored, a
        /// valid video distance of at least that length is also required. Plummet calibration
        /// returns pixel positions; the other cameras return angles.
        /// </summary>
        internal void GetCameraCollimationCalibrationMeasurementPoints ( CameraInformation cameraInfo, out double measurementFace1Value1, out double measurementFace1Value2, out double measurementFace2Value1, out double measurementFace2Value2, bool ignoreWarning, double? requiredDistance = null )
        {
            if ( _lastImageProperties == null )
            {
                throw new CalibrationException ( "Video is not running.", 1 );
            }

            if ( _lastImageProperties.CameraProperties.Extrinsic.CameraId != GetCameraId ( cameraInfo ) )
            {
                throw new CalibrationException ( "Video is running with different camera.", 1 );
            }

            if ( requiredDistance != null && !ignoreWarning)
            {
                // Any nonzero distance status counts as no usable distance.
                if ( (uint) _lastImageProperties.DistData.Status != 0 )
                {
                    throw new CalibrationException ( "Video distance measurement is required.", 1 );
                }

                // The slope distance is in 1e-5 m steps: raw 1234567 gives 12.34567 m.
                var actualDistance = (int) _lastImageProperties.DistData.SlopeDistance / 100000d;
                if ( actualDistance < requiredDistance )
                {
                    throw new InvalidCalibrationPositionException ( 0d, actualDistance, false, true, false, false, false, false, false, false, false, 1 );
                }
            }

            if ( cameraInfo == CameraInformation.FootPrint )
            {
                GetPlummetCameraCalibrationMeasurements ( out measurementFace1Value1, out measurementFace1Value2, out measurementFace2Value1, out measurementFace2Value2 );
            }
            else
            {
                GetCameraCalibrationMeasurements ( cameraInfo, out measurementFace1Value1, out measurementFace1Value2, out measurementFace2Value1, out measurementFace2Value2 );
            }
        }

        /// <summary>
        /// The plummet measurement is started in face 1, changing face first when needed. It blocks
        /// until the rotation-center measurement event and returns the pixel positions seen in each
        /// face.
        /// </summary>
        void GetPlummetCameraCalibrationMeasurements ( out double pixelXF1, out double pixelYF1, out double pixelXF2, out double pixelYF2 )
        {
            // IsInstrumentInFace1 waits for a tracking event, so angle events must be arriving for
            // this to return.
            if ( !IsInstrumentInFace1 ( ) )
            {
                ChangeFace ( );
            }

            var request = new Brimeto.Sally.CameraUserCalibration.GetRotationCenterCalibrationMeasurementPoints_Request ( ) { CameraId = Brimeto.Sally.CameraS.CameraId.PlummetCamera };
            SendRequestAndWaitForEvent<Brimeto.Sally.CameraUserCalibration.RotationCenterCalibrationMeasurementComplete_Event> ( request, DefaultTimeouts.AutomaticCameraCalibrationTimeoutMs, out var response );

            pixelXF1 = response.MeasurementF1.PixelX;
            pixelYF1 = response.MeasurementF1.PixelY;
            pixelXF2 = response.MeasurementF2.PixelX;
            pixelYF2 = response.MeasurementF2.PixelY;
        }

        /// <summary>
        /// Blocks until the collimation measurement event and returns horizontal and vertical
        /// angles measured in each face.
        /// </summary>
        void GetCameraCalibrationMeasurements ( CameraInformation cameraInfo, out double haFace1, out double vaFace1, out double haFace2, out double vaFace2 )
        {
            var request = new Brimeto.Sally.CameraUserCalibration.GetCameraCollimationCalibrationMeasurementPoints2_Request ( ) { CameraId = GetCameraId ( cameraInfo ) };
            SendRequestAndWaitForEvent<Brimeto.Sally.CameraUserCalibration.CollimationCalibrationMeasurementComplete_Event> ( request, DefaultTimeouts.AutomaticCameraCalibrationTimeoutMs, out var response );

            haFace1 = response.MeasurementF1.Ha;
            vaFace1 = response.MeasurementF1.Va;
            haFace2 = response.MeasurementF2.Ha;
            vaFace2 = response.MeasurementF2.Va;
        }

        /// <summary>
        /// Stops a running camera collimation measurement; the response content is not used.
        /// </summary>
        internal void CancelCameraCalibration ( )
        {
            var request = new Brimeto.Sally.CameraUserCalibration.StopGetCameraCollimationCalibrationMeasurementPoints_Request ( );

            SendRequestToInstrument<Brimeto.Sally.CameraUserCalibration.StopGetCameraCollimationCalibrationMeasurementPoints_Response>(request, out var response);
        }

        /// <summary>
        /// Turns a pixel offset into an angle with atan(pixels / |principal distance in pixels|).
        /// Column 10 with a principal distance of 2000 gives atan(0.005) ≈ 0.005 rad. The absolute
        /// value makes the sign of the result follow the pixel offset only.
        /// </summary>
        void ConvertCameraCalibration ( Int16 column, Int16 row, double principalDistance, out SXSeriesCollimationError error )
        {
            error.Ha = Math.Atan(column / Math.Abs(principalDistance));
            error.Va = Math.Atan(row / Math.Abs(principalDistance));
        }

        /// <summary>
        /// The plummet camera stores its correction as a pixel position and is converted using the
        /// supplied principal distance; the other cameras store angles and are returned as they
        /// are.
        /// </summary>
        internal void GetCameraCollimationCalibration ( CameraInformation cameraInfo, double principalDistance, out SXSeriesCollimationError error )
        {
            if ( cameraInfo == CameraInformation.FootPrint )
            {
                GetPlummetCameraUserCalibration ( out var column, out var row );
                ConvertCameraCalibration ( column, row, principalDistance, out error );
            }
            else
            {
                GetCameraUserCalibration ( cameraInfo, out error );
            }
        }


        /// <summary>
        /// Plummet requests go through the plummet client directly and throw the mapped exception
        /// on any status other than OK.
        /// </summary>
        void GetPlummetCameraUserCalibration(out Int16 column, out Int16 row)
        {
            var request = new Brimeto.Sally.CameraS.GetUserCorrectionOfPlummetRotationCenterVga_Request();
            var requestInfo = _plummetCameraDeviceHandler.SendRequest < Brimeto.Sally.CameraS.GetUserCorrectionOfPlummetRotationCenterVga_Response >(request, out var response);
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }

            column = response.Column;
            row = response.Row;
        }

        /// <summary>
        /// Reads the stored collimation angles of the given camera through the CCB camera client.
        /// </summary>
        void GetCameraUserCalibration ( CameraInformation cameraInfo, out SXSeriesCollimationError error )
        {
            var request = new Brimeto.Sally.CameraS.GetCameraCollimationCalibration_Request ( ) { CameraId = GetCameraId ( cameraInfo ) };
            var requestInfo = _ccbCameraDeviceHandler.SendRequest < Brimeto.Sally.CameraS.GetCameraCollimationCalibration_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            error.Ha = response.Ha;
            error.Va = response.Va;
        }

        /// <summary>
        /// Asks the instrument to compute a new correction from face 1 and face 2 measurements
        /// without storing it. The plummet path takes the principal distance from the last video
        /// frame, so plummet video must be running when this is called.
        /// </summary>
        internal void CalculateCameraCollimationCalibration ( CameraInformation cameraInfo, double measurementFace1Value1, double measurementFace1Value2, double measurementFace2Value1, double measurementFace2Value2, out SXSeriesCollimationError error )
        {
            if ( cameraInfo == CameraInformation.FootPrint )
            {
                CalculatePlummetCameraUserCalibration ( measurementFace1Value1, measurementFace1Value2, measurementFace2Value1, measurementFace2Value2, out var column, out var row );
                var principalDistance = _lastImageProperties.CameraProperties.Intrinsic.PrincipalDistanceInPixels.Value;

                ConvertCameraCalibration ( column, row, principalDistance, out error );
            }
            else
            {
                CalculateCameraUserCalibration ( cameraInfo, measurementFace1Value1, measurementFace1Value2, measurementFace2Value1, measurementFace2Value2, out error );
            }
        }

        /// <summary>
        /// Sends both face pixel measurements and returns the computed correction as column and
        /// row.
        /// </summary>
        void CalculatePlummetCameraUserCalibration ( double pixelXF1, double pixelYF1, double pixelXF2, double pixelYF2, out Int16 column, out Int16 row )
        {
            var request = new Brimeto.Sally.CameraS.CalculateUserCorrectionOfPlummetRotationCenterVga_Request
                          {
                              MeasurementF1 = new Brimeto.Sally.CameraS.Pixel ( pixelXF1, pixelYF1 ),
                              MeasurementF2 = new Brimeto.Sally.CameraS.Pixel ( pixelXF2, pixelYF2 ),
                          };

            var requestInfo = _plummetCameraDeviceHandler.SendRequest < Brimeto.Sally.CameraS.CalculateUserCorrectionOfPlummetRotationCenterVga_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            column = response.Column;
            row = response.Row;
        }

        /// <summary>
        /// Sends both face angle measurements for the camera and returns the computed horizontal
        /// and vertical collimation angles.
        /// </summary>
        void CalculateCameraUserCalibration ( CameraInformation cameraInfo, double haF1, double vaF1, double haF2, double vaF2, out SXSeriesCollimationError error )
        {
            var request = new Brimeto.Sally.CameraS.CalculateCameraCollimationCalibration_Request ( )
                          {
                              MeasurementF1 = new Brimeto.Sally.InstrumentManager.SphericalAngle ( haF1, vaF1 ),
                              MeasurementF2 = new Brimeto.Sally.InstrumentManager.SphericalAngle ( haF2, vaF2 ),
                              CameraId = GetCameraId ( cameraInfo )
                          };

            var requestInfo = _ccbCameraDeviceHandler.SendRequest < Brimeto.Sally.CameraS.CalculateCameraCollimationCalibration_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            error.Ha = response.NewHa;
            error.Va = response.NewVa;
        }

        /// <summary>
        /// Stores a new correction computed from the measurements, then fires the calibration event
        /// so vision listeners see the change.
        /// </summary>
        internal void UpdateCameraCollimationCalibration(CameraInformation cameraInfo, double measurementFace1Value1, double measurementFace1Value2, double measurementFace2Value1, double measurementFace2Value2)
        {
            if (cameraInfo == CameraInformation.FootPrint)
            {
                UpdatePlummetCameraUserCalibration(measurementFace1Value1, measurementFace1Value2, measurementFace2Value1, measurementFace2Value2);
            }
            else
            {
                UpdateCameraUserCalibration(cameraInfo, measurementFace1Value1, measurementFace1Value2, measurementFace2Value1, measurementFace2Value2);
            }

            _sensor.GetInterfaceInternal<SsiVision>().FireCalibrationEvent(cameraInfo);
        }


        void UpdatePlummetCameraUserCalibration(double pixelXF1, double pixelYF1, double pixelXF2, double pixelYF2)
        {
            var request = new Brimeto.Sally.CameraS.UpdateUserCorrectionOfPlummetRotationCenterVga_Request
            {
                MeasurementF1 = new Brimeto.Sally.CameraS.Pixel(pixelXF1, pixelYF1),
                MeasurementF2 = new Brimeto.Sally.CameraS.Pixel(pixelXF2, pixelYF2),
            };

            var requestInfo = _plummetCameraDeviceHandler.SendRequest<Brimeto.Sally.CameraS.UpdateUserCorrectionOfPlummetRotationCenterVga_Response>(request, out _);
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }
        }

        void UpdateCameraUserCalibration(CameraInformation cameraInfo, double haF1, double vaF1, double haF2, double vaF2)
        {
            var request = new Brimeto.Sally.CameraS.UpdateCameraCollimationCalibration_Request()
            {
                MeasurementF1 = new Brimeto.Sally.InstrumentManager.SphericalAngle(haF1, vaF1),
                MeasurementF2 = new Brimeto.Sally.InstrumentManager.SphericalAngle(haF2, vaF2),
                CameraId = GetCameraId(cameraInfo)
            };

            var requestInfo = _ccbCameraDeviceHandler.SendRequest<Brimeto.Sally.CameraS.UpdateCameraCollimationCalibration_Response>(request, out _);
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }
        }

        /// <summary>
        /// Writes a zero correction for the camera and fires the calibration event.
        /// </summary>
        internal void ResetCameraCalibration(CameraInformation cameraInfo)
        {
            if (cameraInfo == CameraInformation.FootPrint)
            {
                SetPlummetCameraUserCalibration(0, 0);
            }
            else
            {
                SetCameraUserCalibration(cameraInfo, 0.0, 0);
            }

            _sensor.GetInterfaceInternal<SsiVision>().FireCalibrationEvent(cameraInfo);
        }

        /// <summary>
        /// Writes the plummet correction as a pixel position; ResetCameraCalibration uses 0, 0.
        /// </summary>
        void SetPlummetCameraUserCalibration ( Int16 column, Int16 row )
        {
            var request = new Brimeto.Sally.CameraS.SetUserCorrectionOfPlummetRotationCenterVga_Request ( )
                          {
                              Column = column,
                              Row = row
                          };

            var requestInfo = _plummetCameraDeviceHandler.SendRequest < Brimeto.Sally.CameraS.SetUserCorrectionOfPlummetRotationCenterVga_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        /// <summary>
        /// Writes collimation angles for one camera; ResetCameraCalibration passes 0 for both.
        /// </summary>
        void SetCameraUserCalibration ( CameraInformation cameraInfo, double haColl, double vaColl )
        {
            var request = new Brimeto.Sally.CameraS.SetCameraCollimationCalibration_Request ( ) {
                NewHa = (TD64)(haColl),
                NewVa = (TD64)(vaColl),
                CameraId = GetCameraId(cameraInfo)
            };

            var requestInfo = _ccbCameraDeviceHandler.SendRequest < Brimeto.Sally.CameraS.SetCameraCollimationCalibration_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        /// <summary>
        /// Auto-focus calibration requests go through the CCB camera client and return one offset
        /// per face.
        /// </summary>
        internal void GetUserAutoFocusCalibration ( out double offsetFace1, out double offsetFace2 )
        {
            var request = new Brimeto.Sally.ServoFocus.GetUserAutoFocusCalibration_Request(  );
            var requestInfo = _ccbCameraDeviceHandler.SendRequest < Brimeto.Sally.ServoFocus.GetUserAutoFocusCalibration_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            offsetFace1 = response.OffsetFace1;
            offsetFace2 = response.OffsetFace2;
        }

        /// <summary>
        /// Asks the instrument to compute a new auto-focus offset; nothing is stored.
        /// </summary>
        internal void CalculateUserAutoFocusCalibration ( out double offset )
        {
            var request = new Brimeto.Sally.ServoFocus.CalculateUserAutoFocusCalibration_Request(  );

            var requestInfo = _ccbCameraDeviceHandler.SendRequest < Brimeto.Sally.ServoFocus.CalculateUserAutoFocusCalibration_Response > ( request, out var response );

            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            offset = response.Offset;
        }

        /// <summary>
        /// Stores the per-face auto-focus offsets and fires the calibration event for the tele
        /// low-zoom camera.
        /// </summary>
        internal void SetUserAutoFocusCalibration(double offsetFace1, double offsetFace2)
        {
            var request = new Brimeto.Sally.ServoFocus.SetUserAutoFocusCalibration_Request ( ( TD64 ) offsetFace1, ( TD64 ) offsetFace2 );

            var requestInfo = _ccbCameraDeviceHandler.SendRequest < Brimeto.Sally.ServoFocus.SetUserAutoFocusCalibration_Response > ( request, out _ );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            _sensor.GetInterfaceInternal<SsiVision>().FireCalibrationEvent(CameraInformation.FaceTeleLowZoom);
        }

        /// <summary>
        /// Laser pointer collimation is read through the instrument-manager client with its own
        /// status check.
        /// </summary>
        internal void GetLaserCollimationCalibration ( out double ha, out double va )
        {
            var request = new Brimeto.Sally.InstrumentManager.GetLaserPointerCollimationCalibration_Request(  );

            var requestInfo = _imDeviceHandler.SendRequest < Brimeto.Sally.InstrumentManager.GetLaserPointerCollimationCalibration_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            ha = response.Ha;
            va = response.Va;
        }

        /// <summary>
        /// Sends face 1 and face 2 angle measurements and returns the computed new horizontal and
        /// vertical collimation without storing it.
        /// </summary>
        internal void CalculateLaserCollimationCalibration ( double measurementFace1Value1, double measurementFace1Value2, double measurementFace2Value1, double measurementFace2Value2, out double result1, out double result2 )
        {
            var request = new Brimeto.Sally.InstrumentManager.CalculateLaserPointerCollimationCalibration_Request
                          {
                              MeasurementF1 = new Brimeto.Sally.InstrumentManager.SphericalAngle ( measurementFace1Value1, measurementFace1Value2 ),
                              MeasurementF2 = new Brimeto.Sally.InstrumentManager.SphericalAngle ( measurementFace2Value1, measurementFace2Value2 ),
                          };

            var requestInfo = _imDeviceHandler.SendRequest < Brimeto.Sally.InstrumentManager.CalculateLaserPointerCollimationCalibration_Response > ( request, out var response );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            result1 = response.NewHa;
            result2 = response.NewVa;
        }

        /// <summary>
        /// Stores new laser pointer collimation angles.
        /// </summary>
        internal void SetLaserCollimationCalibration ( double ha, double va )
        {
            var request = new Brimeto.Sally.InstrumentManager.SetLaserPointerCollimationCalibration_Request
                          {
                              NewHa = ha,
                              NewVa = va
                          };

            var requestInfo = _imDeviceHandler.SendRequest < Brimeto.Sally.InstrumentManager.SetLaserPointerCollimationCalibration_Response > ( request, out _ );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }


        /// <summary>
        /// Reads the per-face laser focus offsets through the shared request helper.
        /// </summary>
        internal void GetUserLaserFocusCalibration ( out double offsetFace1, out double offsetFace2 )
        {
            var request = new Brimeto.Sally.ServoFocus.GetUserLaserFocusCalibration_Request ( );
            SendRequestToInstrument<Brimeto.Sally.ServoFocus.GetUserLaserFocusCalibration_Response> ( request, out var response );

            offsetFace1 = response.OffsetFace1;
            offsetFace2 = response.OffsetFace2;
        }

        /// <summary>
        /// Asks the instrument to compute a new laser focus offset; nothing is stored.
        /// </summary>
        internal void CalculateUserLaserFocusCalibration(out double offset)
        {
            var request = new Brimeto.Sally.ServoFocus.CalculateUserLaserFocusCalibration_Request();

            var requestInfo = _imDeviceHandler.SendRequest<Brimeto.Sally.ServoFocus.CalculateUserLaserFocusCalibration_Response>(request, out var response);
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }

            offset = response.Offset;
        }

        /// <summary>
        /// Stores per-face laser focus offsets; unlike the auto-focus setter no calibration event
        /// is fired.
        /// </summary>
        internal void SetUserLaserFocusCalibration(double offsetFace1, double offsetFace2)
        {
            var request = new Brimeto.Sally.ServoFocus.SetUserLaserFocusCalibration_Request((TD64)offsetFace1, (TD64)offsetFace2);

            var requestInfo = _imDeviceHandler.SendRequest<Brimeto.Sally.ServoFocus.SetUserLaserFocusCalibration_Response>(request, out _);
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }
        }

        #endregion

        #region tilt

        internal bool SupportsTilt ( )
        {
            return Supports( Brimeto.Sally.SallyInstrument.CapabilityId.MainTilt);
        }

        /// <summary>
        /// True only when the instrument reports compensation On.
        /// </summary>
        internal bool GetTiltCompensation ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetTiltCompensation_Response>(new Brimeto.Sally.InstrumentManager.GetTiltCompensation_Request(  ), out var response);
            return response.State == Brimeto.Sally.InstrumentManager.State.On;
        }

        internal void SetTiltCompensation ( bool value )
        {
            // The boolean maps straight to the instrument's On or Off state.
            var request = new Brimeto.Sally.InstrumentManager.SetTiltCompensation_Request ( value ? Brimeto.Sally.InstrumentManager.State.On : Brimeto.Sally.InstrumentManager.State.Off );

            SendRequestToInstrument ( request );
        }

        // ReSharper disable once UnusedMember.Global
        public Brimeto.Sally.InstrumentManager.TiltData WaitForTilt ( )
        {
            // Blocks until the next bubble tilt update arrives on the instrument-manager client.
            this.WaitForEvent<Brimeto.Sally.InstrumentManager.BubbleTiltUpdate_Event>(out var @event);
            return @event.BubbleTilt;
        }

        /// <summary>
        /// Starts bubble tilt updates; OK and ClientSoftwareError are both accepted, every other
        /// status throws.
        /// </summary>
        internal void StartTilt ( )
        {
            var request = new Brimeto.Sally.InstrumentManager.StartBubbleTilt_Request(  );
            var requestInfo = _imDeviceHandler.SendRequest<Brimeto.Sally.InstrumentManager.StartBubbleTilt_Response>(request, out var response);
            if ( requestInfo.Status != RequestStatus.OK && requestInfo.Status != RequestStatus.ClientSoftwareError )
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }
        }

        internal void StopTilt ( )
        {
            var request = new Brimeto.Sally.InstrumentManager.StopBubbleTilt_Request(  );
            SendRequestToInstrument ( request );
        }

        /// <summary>
        /// Converts one tilt sample and fires it on the tilt interface.
        /// </summary>
        void HandleTiltData ( Brimeto.Sally.InstrumentManager.TiltData tiltData )
        {
            var data = Map ( tiltData );
            _sensor.GetInterfaceInternal<SsiTilt> ( ).FireTiltEvent ( data.State, data.Trunnion, data.Sighting );
        }
        /// <summary>
        /// Ok and OkButMoving both become LevelingInProgress, OutOfRange and ReducedAccuracy both
        /// become OutOfRange, NotCalibrated is passed on, and any other status becomes Error.
        /// </summary>
        internal static LevelTilt Map ( Brimeto.Sally.InstrumentManager.TiltData data )
        {
            TiltState tiltState;
            switch (data.Status)
            {
                case Brimeto.Sally.InstrumentManager.TiltStatus.Ok:
                case Brimeto.Sally.InstrumentManager.TiltStatus.OkButMoving:
                    tiltState = TiltState.LevelingInProgress;
                    break;
                case Brimeto.Sally.InstrumentManager.TiltStatus.OutOfRange:
                    tiltState = TiltState.OutOfRange;
                    break;
                case Brimeto.Sally.InstrumentManager.TiltStatus.NotCalibrated:
                    tiltState = TiltState.NotCalibrated;
                    break;
                case Brimeto.Sally.InstrumentManager.TiltStatus.ReducedAccuracy:
                    tiltState = TiltState.OutOfRange;
                    break;
                default:
                    tiltState = TiltState.Error;
                    break;
            }

            return new LevelTilt(tiltState, data.Trunnion, data.Sighting);
        }

        #endregion

        #region servo

        internal bool SupportsServo ( )
        {
            return Supports(  Brimeto.Sally.SallyInstrument.CapabilityId.MainServo);
        }

        /// <summary>
        /// Blocks until the face change completion event or the change-face timeout.
        /// </summary>
        internal void ChangeFace ( )
        {
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.ChangeFaceComplete_Event>(new Brimeto.Sally.InstrumentManager.ChangeFace_Request(), DefaultTimeouts.ChangeFaceTimeoutMs, out _);
        }

        /// <summary>
        /// Face is decided from the cached vertical angle: VA/π truncated is 0 for VA in [0, π) and
        /// 1 for [π, 2π). VA 1.5 rad gives 0, face 1; VA 4.0 rad gives 1, face 2.
        /// </summary>
        public bool IsInstrumentInFace1 ( )
        {
            // At a minimum wait for one angle.
            WaitForAngles ( );
            return ( Int32 ) ( _data.CurrentVa / Math.PI ) % 2 == 0;
        }

        // ReSharper disable once UnusedMember.Global
        internal void TurnTo ( SphericalAngles angles )
        {
            // Angles are normalised by CorrectedRadianAngle before sending; the call blocks until
            // the turn completion event or the turn-to timeout.
            var request = new Brimeto.Sally.InstrumentManager.TurnTo_Request
                          ((TD64) 0d, 
                            (TD64) Helper.CorrectedRadianAngle(angles.HorizontalAngle), 
                            (TD64) Helper.CorrectedRadianAngle(angles.VerticalAngle));
            
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.TurnToComplete_Event>(request, DefaultTimeouts.TurnToTimeoutMs, out _);
        }

        /// <summary>
        /// Turns only the vertical axis to the normalised angle with accuracy 0 and waits for
        /// completion.
        /// </summary>
        internal void TurnToVa ( double va )
        {
            var accuracy = (TD64)0d;
            var request = new Brimeto.Sally.InstrumentManager.TurnToVa_Request((TD64) Helper.CorrectedRadianAngle(va), accuracy);
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.TurnToComplete_Event>(request, DefaultTimeouts.TurnToTimeoutMs, out _);
        }

        /// <summary>
        /// Turns only the horizontal axis to the normalised angle with accuracy 0 and waits for
        /// completion.
        /// </summary>
        internal void TurnToHa ( double ha )
        {
            var accuracy = (TD64)0d;
            var request = new Brimeto.Sally.InstrumentManager.TurnToHa_Request((TD64) Helper.CorrectedRadianAngle(ha), accuracy);
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.TurnToComplete_Event>(request, DefaultTimeouts.TurnToTimeoutMs, out _);
        }

        // ReSharper disable once UnusedMember.Global
        public void StepToPosition ( int stepperPosition )
        {
            // The position is cast through ushort, so values outside 0 to 65535 wrap in an
            // unchecked context.
            var requestInfo = CcbCamera.StepperMoveToPos ( (TU16)((ushort)stepperPosition) );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        // ReSharper disable once UnusedMember.Global
        public void GetStepperLimits ( out int min, out int max )
        {
            // Used by InitInstrumentData to fill the servo focus limits; throws the mapped
            // exception on failure.
            var requestInfo = CcbCamera.GetStepperLimits ( out min, out max );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        // ReSharper disable once UnusedMember.Global
        public void GetCurrentStepperPosition ( out int position )
        {
            // Current focus stepper position as reported by the CCB camera.
            var requestInfo = CcbCamera.GetCurrentStepperPosition ( out position );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }
        
        // ReSharper disable once UnusedMember.Global
        public void GetCurrentStepperDistance ( out double distance )
        {
            // Focus distance matching the current stepper position, as reported by the CCB camera.
            var requestInfo = CcbCamera.GetCurrentStepperDistance ( out distance );
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        #endregion

        #region joystick

        /// <summary>
        /// Speeds are passed on as radians per second; nothing waits for movement.
        /// </summary>
        internal void JoystickTurn ( double hSpeed, double vSpeed )
        {
            var request = new Brimeto.Sally.InstrumentManager.JoystickTurnRadPerSec_Request((TD64) hSpeed, (TD64) vSpeed);

            SendRequestToInstrument ( request );
        }

        /// <summary>
        /// Sends the stop and blocks until the joystick completion event or the joystick timeout.
        /// </summary>
        internal void StopJoystick ( )
        {
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.JoystickTurnComplete_Event>(new Brimeto.Sally.InstrumentManager.StopPositioning_Request(), DefaultTimeouts.JoystickTimeoutMs, out _);
        }

        /// <summary>
        /// Same stop request without waiting for the completion event.
        /// </summary>
        internal void StopJoystickWithoutTimeout ( )
        {
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopPositioning_Request(  ));
        }

        #endregion

        #region target

        /// <summary>
        /// Targets are supported whenever distance measurement is.
        /// </summary>
        internal bool SupportsTargets ( )
        {
            return SupportsMeasurement();
        }

        internal bool SupportsAutolock ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainLockPrism);
        }

        // ReSharper disable once UnusedMember.Global
        internal bool SupportsLaserPointer ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainLaserPointer);
        }

        /// <summary>
        /// Reads the active target from the instrument and builds the matching ITarget, updating
        /// IsDROn and IsLaserOn so later checks agree with the instrument. Instruments with a laser
        /// pointer report power and flashing: High with steady light becomes High, High with
        /// flashing becomes Flash. A power mode not listed leaves the factory target's mode and the
        /// laser flag as they were. Neither DR nor prism gives a null target.
        /// </summary>
        internal void GetTarget(out ITarget target, ISsiTargets targets)
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetActivetarget_Response>(new Brimeto.Sally.InstrumentManager.GetActivetarget_Request(), out var targetResponse);
            if (targetResponse.ActiveTarget == Brimeto.Sally.InstrumentManager.ActiveTarget.Dr)
            {
                _data.IsDROn = true;
                if (SupportsLaserPointer())
                {
                    SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetDrTarget2_Response>(new Brimeto.Sally.InstrumentManager.GetDrTarget2_Request(), out var response);

                    var advancedDrTarget = (ILaserPointerAdvancedTarget)targets.CreateTarget(TargetType.DrLaserPointer);

                    switch (response.DrTarget2.LaserPointerPowerMode)
                    {
                        case Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.Off:
                            advancedDrTarget.OperationMode = LaserPointerOperationMode.Off;
                            _data.IsLaserOn = false;
                            break;
                        case Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.Low:
                            advancedDrTarget.OperationMode = LaserPointerOperationMode.Low;
                            _data.IsLaserOn = true;
                            break;
                        case Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.High:
                            advancedDrTarget.OperationMode =
                                response.DrTarget2.LaserPointerFlashingMode ==
                                Brimeto.Sally.InstrumentManager.LaserPointerFlashingMode.Steady
                                    ? LaserPointerOperationMode.High
                                    : LaserPointerOperationMode.Flash;
                            _data.IsLaserOn = true;
                            break;
                    }

                    target = advancedDrTarget;
                }
                else
                {
                    SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetDrTarget_Response>(new Brimeto.Sally.InstrumentManager.GetDrTarget_Request(), out var response);

                    var drTarget = (IDirectReflexTarget)targets.CreateTarget(TargetType.DrStandard);
                    drTarget.UseLaserPointer = response.DrTarget.LaserPointer == Brimeto.Sally.InstrumentManager.LaserPointer.On;
                    _data.IsLaserOn = drTarget.UseLaserPointer;
                    target = drTarget;
                }
            }
            else if (targetResponse.ActiveTarget == Brimeto.Sally.InstrumentManager.ActiveTarget.Prism)
            {
                _data.IsDROn = false;
                SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetPrismTarget_Response>(new Brimeto.Sally.InstrumentManager.GetPrismTarget_Request(), out var response);

                // Only AutoLock produces the advanced prism target; any other lock mode gives a
                // standard prism.
                if (response.PrismTarget.LockMode == Brimeto.Sally.SurveyingCommon.LockMode.AutoLock)
                {
                    var advancedPrismTarget = (IPrismAdvancedTarget)targets.CreateTarget(TargetType.PrismAdvanced);
                    advancedPrismTarget.WorkingMode = WorkingMode.AutoLock;
                    target = advancedPrismTarget;
                }
                else
                {
                    target = targets.CreateTarget(TargetType.PrismStandard);
                }
            }
            else
            {
                target = null;
            }
        }

        /// <summary>
        /// Rejects only one combination: a laser pointer target whose laser is not Off while the
        /// CCB camera does not support the laser pointer.
        /// </summary>
        internal bool IsTargetAndCurrentVideoSupported(ITarget target)
        {
            return target.TargetType != TargetType.DrLaserPointer ||
                   ((ILaserPointerAdvancedTarget)target).OperationMode == LaserPointerOperationMode.Off ||
                   CcbCamera.SupportsLaserPointer();
        }

        /// <summary>
        /// Prism correction is reset first and set again only for the round-trip and multi-track
        /// continuous prisms, so measurement and tracking reduce distance and vertical angle only
        /// for those two. An unknown type throws after the reset.
        /// </summary>
        internal void SetTarget ( ITarget target )
        {
            _data.PrismCorrection = PrismCorrectionType.Off;

            switch ( target.TargetType )
            {
                case TargetType.DrStandard:
                    SetTarget ( (IDirectReflexTarget)target );
                    break;
                case TargetType.PrismStandard:
                    SetTarget ( );
                    break;
                case TargetType.PrismAdvanced:
                    SetTarget ( (IPrismAdvancedTarget)target );
                    break;
                case TargetType.PrismRoundTripContinuous:
                    SetTarget ( (IPrismAdvancedTarget)target );
                    _data.PrismCorrection = PrismCorrectionType.Brimeto360Passive;
                    break;
                case TargetType.PrismMultiTrackContinuous:
                    SetTarget ( (IPrismAdvancedTarget)target );
                    _data.PrismCorrection = PrismCorrectionType.BrimetoMultiTrackPassive;
                    break;
                case TargetType.DrLaserPointer:
                    SetTarget ( (ILaserPointerAdvancedTarget)target );
                    break;
                default:
                    throw new ArgumentException ( "Invalid target type." );
            }
        }

        /// <summary>
        /// Instruments with a laser pointer get the newer DR target form, others the older form;
        /// both are sent with the laser pointer off. IsDROn ends true in both branches.
        /// </summary>
        private void SetTarget ( IDirectReflexTarget ssiDrTarget )
        {
            if (SupportsLaserPointer())
            {
                var sxDrTarget = new Brimeto.Sally.InstrumentManager.DrTarget2
                                 {
                                     LaserPointerPowerMode = Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.Off,
                                     LaserPointerFlashingMode = Brimeto.Sally.InstrumentManager.LaserPointerFlashingMode.Steady,
                                 };

                var requestDr2 = new Brimeto.Sally.InstrumentManager.SetActiveTargetDr2_Request(sxDrTarget);

                SendRequestToInstrument ( requestDr2 );

                if ( _data.IsLaserOn != ssiDrTarget.UseLaserPointer )
                {
                    _data.IsLaserOn = ssiDrTarget.UseLaserPointer;
                }
            }
            else
            {
                var sxDrTarget = new Brimeto.Sally.InstrumentManager.DrTarget
                                 {
                                     LaserPointer = Brimeto.Sally.InstrumentManager.LaserPointer.Off
                                 };

                var requestDr = new Brimeto.Sally.InstrumentManager.SetActiveTargetDr_Request(sxDrTarget);

                SendRequestToInstrument ( requestDr );

                _data.IsLaserOn = false;
            }

            _data.IsDROn = true;
        }

        /// <summary>
        /// Off keeps power Off and records the laser as off; Low and Flash map directly. High is
        /// reduced to Low while distance tracking is active, and during tracking the flashing mode
        /// is replaced by BlackFlicker, whatever mode was asked for.
        /// </summary>
        private void SetTarget ( ILaserPointerAdvancedTarget ssiDrTarget )
        {
            var sxDrTarget = new Brimeto.Sally.InstrumentManager.DrTarget2
                             {LaserPointerPowerMode = Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.Off, LaserPointerFlashingMode = Brimeto.Sally.InstrumentManager.LaserPointerFlashingMode.Steady,};

            var useLaserPointer = true;
            switch ( ssiDrTarget.OperationMode )
            {
                case LaserPointerOperationMode.Off:
                    useLaserPointer = false;
                    break;
                case LaserPointerOperationMode.Low:
                    sxDrTarget.LaserPointerPowerMode = Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.Low;
                    break;
                case LaserPointerOperationMode.High:
                    if ( !IsTrackingActive ( ) )
                    {
                        sxDrTarget.LaserPointerPowerMode = Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.High;
                    }
                    else if ( IsTrackingActive ( ) )
                    {
                        sxDrTarget.LaserPointerPowerMode = Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.Low;
                    }

                    break;
                case LaserPointerOperationMode.Flash:
                    sxDrTarget.LaserPointerPowerMode = Brimeto.Sally.InstrumentManager.LaserPointerPowerMode.High;
                    sxDrTarget.LaserPointerFlashingMode = Brimeto.Sally.InstrumentManager.LaserPointerFlashingMode.ShortStrong;
                    break;
            }

            if ( IsTrackingActive ( ) )
            {
                sxDrTarget.LaserPointerFlashingMode = Brimeto.Sally.InstrumentManager.LaserPointerFlashingMode.BlackFlicker;
            }

            var requestDr2 = new Brimeto.Sally.InstrumentManager.SetActiveTargetDr2_Request(sxDrTarget);

            SendRequestToInstrument ( requestDr2 );

            if ( useLaserPointer != _data.IsLaserOn )
            {
                _data.IsLaserOn = useLaserPointer;
            }

            _data.IsDROn = true;
        }

        /// <summary>
        /// Standard prism with lock off; DR and laser flags are cleared so accuracies and laser
        /// checks use prism values.
        /// </summary>
        private void SetTarget ( )
        {
            var sxPrismTarget = new Brimeto.Sally.InstrumentManager.PrismTarget
                                {
                                    LockMode = Brimeto.Sally.SurveyingCommon.LockMode.Off
                                };
            var requestPrism = new Brimeto.Sally.InstrumentManager.SetActiveTargetPrism_Request(sxPrismTarget);

            SendRequestToInstrument ( requestPrism );

            _data.IsDROn = false;
            _data.IsLaserOn = false;
        }

        /// <summary>
        /// Standard keeps lock Off and AutoLock switches it on; any other working mode throws
        /// before any request is sent.
        /// </summary>
        private void SetTarget ( IPrismAdvancedTarget ssiPrismTarget )
        {
            var sxLockMode = Brimeto.Sally.SurveyingCommon.LockMode.Off;

            switch ( ssiPrismTarget.WorkingMode )
            {
                case WorkingMode.Standard:
                    break;

                case WorkingMode.AutoLock:
                    sxLockMode = Brimeto.Sally.SurveyingCommon.LockMode.AutoLock;
                    break;
                default:
                    throw new ArgumentException ( "Invalid target working mode." );
            }

            var sxPrismTarget = new Brimeto.Sally.InstrumentManager.PrismTarget
                                {
                                    LockMode = sxLockMode
                                };

            var requestPrism = new Brimeto.Sally.InstrumentManager.SetActiveTargetPrism_Request(sxPrismTarget);

            SendRequestToInstrument ( requestPrism );

            _data.IsDROn = false;
            _data.IsLaserOn = false;
        }

        /// <summary>
        /// Fires the target event only when the locked state changes, so repeated updates with the
        /// same lock status stay silent.
        /// </summary>
        void HandleLockData ( Brimeto.Sally.SurveyingCommon.LockStatus lockStatus )
        {
            bool oldLocked = _data.TargetLocked;
            _data.TargetLocked = ( lockStatus == Brimeto.Sally.SurveyingCommon.LockStatus.Locked );

            if ( oldLocked != _data.TargetLocked )
            {
                _sensor.GetInterfaceInternal<SsiTargets> ( ).FireTargetEvent ( );
            }
        }

        internal bool TargetLocked ( )
        {
            return _data.TargetLocked;
        }

        // ReSharper disable once UnusedMember.Global
        internal void BlinkLaser ( Int32 flashes )
        {
            // responds progress event
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.LaserPointerAckFlashComplete_Event>(new Brimeto.Sally.InstrumentManager.LaserPointerAckFlash_Request((Brimeto.Types.TU8) flashes), DefaultTimeouts.BlinkLaserTimeout, out _);
        }

        /// <summary>
        /// The target lost scan time is accepted between 0 and 5 seconds.
        /// </summary>
        public double GetMinTargetLostScanTime()
        {
            return (0.0);
        }

        public double GetMaxTargetLostScanTime ( )
        {
            return (5.0);
        }

        /// <summary>
        /// The instrument stores milliseconds: 2500 becomes 2.5 seconds.
        /// </summary>
        public double GetTargetLostScanTime ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.GetPredictiveTrackingTime_Response>(new Brimeto.Sally.InstrumentManager.GetPredictiveTrackingTime_Request(  ), out var response);
            return TimeSpan.FromMilliseconds ( Convert.ToDouble ( (int)response.Time ) ).TotalSeconds;
        }

        // ReSharper disable once UnusedMember.Global
        public void SetTargetLostScanTime ( double time )
        {
            // Seconds become milliseconds rounded to the nearest integer with ties to even: 1.2345
            // s gives 1234.5 and is sent as 1234.
            var request = new Brimeto.Sally.InstrumentManager.SetPredictiveTrackingTime_Request((TU32) Convert.ToInt32(time * 1000));

            SendRequestToInstrument ( request );
        }

        #endregion

        #region search

        /// <summary>
        /// Blocks until the search completion event. TargetNotSet throws WorkingModeException and
        /// TargetNotFound throws NoTargetException; every other result returns normally.
        /// </summary>
        internal void SearchRelative ( double width, double height )
        {
            var request = new Brimeto.Sally.InstrumentManager.StartSearchRelative_Request((TD64) width, (TD64) height);

            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.SearchComplete_Event>(request, DefaultTimeouts.SearchTimeoutMs, out var sxResponse);

            if ( sxResponse.Result == Brimeto.Sally.InstrumentManager.SearchResult.TargetNotSet )
            {
                throw new WorkingModeException ( );
            }
            if ( sxResponse.Result == Brimeto.Sally.InstrumentManager.SearchResult.TargetNotFound )
            {
                throw new NoTargetException("Target not found.");
            }
        }

        internal void StopSearch ( )
        {
            // Stops a running search without waiting for its completion event.
            var request = new Brimeto.Sally.InstrumentManager.StopSearch_Request(  );
            SendRequestToInstrument ( request );
        }

        // ReSharper disable once UnusedMember.Global
        internal void SimulateStopSearch ( )
        {
            _sensor.XnpConnection.EventResetEvent.Set();
        }

        #endregion

        #region measurement

        /// <summary>
        /// Distance measurement is available when either a DR or a prism target is supported.
        /// </summary>
        internal bool SupportsMeasurement ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTargetDr) || 
                    Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTargetPrism);
        }

        public double GetCurrentDistancePrecision ( )
        {
            return _data.CurrentDistancePrecision;
        }
        public double GetCurrentDirectionalPrecision ( )
        {
            return _data.CurrentDirectionalPrecision;
        }

        internal void FireLastMeasurementResult ( )
        {
            var request = new Brimeto.Sally.InstrumentManager.FireLastMeasurement_Request(  );
            SendRequestToInstrument ( request );
        }

        internal IObservationContainer Measure ( bool anglesAndDistances, double stdDevDist, double stdDevDir )
        {
            // Angles-and-distances uses synchronous measurement; otherwise only angles are
            // measured and DistanceValid stays false.
            var measureMode = anglesAndDistances ? Brimeto.Sally.InstrumentManager.MeasureMode.Synch : Brimeto.Sally.InstrumentManager.MeasureMode.AnglesOnly;

            // A zero distance standard deviation means "use the current precision"; the
            // directional value is used as given.
            if ( Math.Abs(stdDevDist) < Double.Epsilon )
            {
                stdDevDist = GetCurrentDistancePrecision ( );
            }

            // Both standard deviations go to the instrument in 1e-5 m steps: 0.001 m becomes 100.
            var sdDist = MeterToDistanceMeter ( stdDevDist );
            var sdDir = MeterToDistanceMeter ( stdDevDir );
            Brimeto.Sally.InstrumentManager.StdDev stdDev = new Brimeto.Sally.InstrumentManager.StdDev((TD64) sdDist, (TD64) sdDir);

            var request = new Brimeto.Sally.InstrumentManager.Measure_Request
                          {
                              Mode = measureMode,
                              StdDev = stdDev
                          };

            // Blocks until the measurement completion event; mapping below throws for every status
            // other than Ok.
            SendRequestAndWaitForEvent<Brimeto.Sally.InstrumentManager.MeasureComplete_Event>(request, DefaultTimeouts.MeasurementTimeoutMs, out var response);

            var observations = MapMeasureCompleteDataToObservation ( response.MeasureData, measureMode == Brimeto.Sally.InstrumentManager.MeasureMode.Synch, _data.IsDROn );

            // Precisions are stored only after the mapping succeeded, so a failed measurement
            // leaves the previous values in place.
            _data.CurrentDistancePrecision = stdDevDist;
            _data.CurrentDirectionalPrecision = stdDevDir;
            
            return new ObservationContainer ( observations );
        }

        /// <summary>
        /// Fills a measurement value from the instrument data, builds the observations, then checks
        /// the overall status. Building first lets the tilt and standard deviation failures carry
        /// the observations inside InvalidMeasurementException.
        /// </summary>
        IEnumerable<IObservation> MapMeasureCompleteDataToObservation ( Brimeto.Sally.InstrumentManager.MeasureData data, bool anglesAndDistance, bool isDR )
        {
            // SXSeriesMeasurement is a value type; its fields are set here before
            // CreateObservations receives a copy.
            SXSeriesMeasurement measurement = default(SXSeriesMeasurement);

            measurement.TimeValid = data.Time.ParsedOk && data.Counter.ParsedOk;
            measurement.DistanceValid = anglesAndDistance && data.DistData.Status == Brimeto.Sally.InstrumentManager.DistStatus.Ok;
            measurement.AnglesValid = data.AngleData.Status == Brimeto.Sally.InstrumentManager.AngleStatus.Ok; 
            // SlopeDistance is read as unsigned 1e-5 m steps: 1234567 becomes 12.34567 m.
            measurement.Distance = DistanceMeterToMeter ( (uint) data.DistData.SlopeDistance );
            measurement.Ha = Helper.CorrectedRadianAngle ( data.AngleData.H );
            measurement.Va = Helper.CorrectedRadianAngle ( data.AngleData.V );
            measurement.StdDevDistance = DistanceMeterToMeter ( data.StdDev.Distance );
            measurement.StdDevAcross = DistanceMeterToMeter ( data.StdDev.Across );
            // Raw status 0 and OkButMoving count as valid tilt here; OutOfRange does not, unlike
            // the tracking path.
            measurement.TiltValid = ( Byte ) data.TiltData.Status == 0 || data.TiltData.Status == Brimeto.Sally.InstrumentManager.TiltStatus.OkButMoving;
            measurement.TiltOutOfRange = false;

            if ( measurement.TimeValid )
            {
                // The instrument time is converted to UTC with the connection's system time
                // offset.
                Helper.SyncTimeToUtcDateTime ( data.Time, Connection.SensorSystemTimeOffset, out measurement.MeasTime );
                measurement.Counter = data.Counter.Value;
            }
            if ( measurement.TiltValid )
            {
                measurement.Tilt.Sighting = data.TiltData.Sighting;
                measurement.Tilt.Trunnion = data.TiltData.Trunnion;
            }

            var returnValue = CreateObservations ( measurement, false );

            switch ( data.Status )
            {
                // NoTarget and InvalidDistance both surface as NoTargetException, with different
                // messages.
                case Brimeto.Sally.InstrumentManager.MeasureStatus.NoTarget:
                    throw new NoTargetException ( "No Target" );
                case Brimeto.Sally.InstrumentManager.MeasureStatus.TargetLost:
                    throw new TargetLostException("Target lost");
                case Brimeto.Sally.InstrumentManager.MeasureStatus.InvalidDistance:
                    throw new NoTargetException ( "No distance could be retrieved" );
                case Brimeto.Sally.InstrumentManager.MeasureStatus.TiltOutOfRange:
                    throw new InvalidMeasurementException ( new ObservationContainer ( returnValue ), true, false, false,
                                                            false );
                case Brimeto.Sally.InstrumentManager.MeasureStatus.StdDevNotReached:
                    throw new InvalidMeasurementException ( new ObservationContainer ( returnValue ), false, true, false,
                                                            false );
                case Brimeto.Sally.InstrumentManager.MeasureStatus.Ok:
                    break;
                default:
                    // Any status not listed above throws a generic SsiException naming the status.
                    throw new SsiException ( string.Format ( "MeasureData.Status unexpected: {0}", data.Status ), 0 );

            }

            return returnValue;
        }

        /// <summary>
        /// Turns one measurement into observations: time, angles with accuracy and precision,
        /// distance with accuracy and precision, and tilt, each only when its valid flag is set.
        /// Prism correction is applied only when both distance and angles are valid.
        /// </summary>
        IEnumerable<IObservation> CreateObservations ( SXSeriesMeasurement measurement, bool isTracking )
        {
            if ( measurement.DistanceValid && measurement.AnglesValid )
            {
                // The correction changes distance and vertical angle of this local copy before any
                // observation is built from them.
                AddPrismCorrection ( ref measurement );
            }

            var observations = new List<IObservation> ( );
            // make observations from the measurement
            if ( measurement.TimeValid )
            {
                observations.Add ( new TimeObservation ( measurement.MeasTime, measurement.Counter ) );
            }

            // 100 m stands in when no distance was measured, only to turn the across precision
            // into an angle: 0.002 m across gives 2e-5 rad.
            double distanceMetered = 100;
            if ( measurement.DistanceValid )
            {
                distanceMetered = measurement.Distance;
            }

            if ( measurement.AnglesValid )
            {
                observations.Add ( new AngleObservation ( measurement.Ha, measurement.Va ) );

                double angAccuracyHa, angAccuracyVa;
                // Accuracy is taken from the tracking set for the current DR flag.
                GetAngleAccuracy ( _data.IsDROn, true, out angAccuracyHa, out angAccuracyVa );
                observations.Add ( new AngleAccuracyObservation ( angAccuracyHa, angAccuracyVa ) );

                // A standard deviation below 1e-7, such as the 0 that tracking data sets, is
                // treated as absent.
                if ( Math.Abs ( measurement.StdDevAcross ) > 1e-7 )
                {
                    var precisionRelHa = measurement.StdDevAcross / distanceMetered;
                    var precisionRelVa = measurement.StdDevAcross / distanceMetered;
                    observations.Add(new AnglePrecisionObservation(precisionRelVa, precisionRelHa));
                    observations.Add(new DirectionalPrecisionObservation(measurement.StdDevAcross));
                }
            }

            if ( measurement.DistanceValid )
            {
                observations.Add ( new DistanceObservation ( measurement.Distance ) );

                // Distance accuracy uses the tracking accuracy set and the measured distance (see
                // CalculateDistanceAccuracy).
                observations.Add ( new DistanceAccuracyObservation ( CalculateDistanceAccuracy ( _data.IsDROn, true, measurement.Distance ) ) );
                if ( Math.Abs ( measurement.StdDevDistance ) > 1e-7 )
                {
                    observations.Add ( new DistancePrecisionObservation ( measurement.StdDevDistance ) );
                }
            }

            if ( measurement.TiltValid )
            {
                // Valid tilt is reported as LevelingInProgress unless the measurement marked it
                // out of range.
                TiltState tiltState = TiltState.LevelingInProgress;

                if ( measurement.TiltOutOfRange )
                {
                    tiltState = TiltState.OutOfRange;
                }

                observations.Add ( new TiltObservation ( measurement.Tilt.Trunnion, measurement.Tilt.Sighting, tiltState ) );
            }

            return observations;
        }

        /// <summary>
        /// Returns accuracies for one of four target and mode combinations; the scale factor is 1 +
        /// ppm/1e6, so 2 ppm gives 1.000002. The last block covers DR with tracking.
        /// </summary>
        public void GetInstrumentAccuracies ( bool dr, bool tracking, out double ha, out double va, out double edmConstant, out double sf )
        {
            if ( dr == false && tracking == false )
            {
                ha = _capabilities.PrismSingleAngleAccuracyHA;
                va = _capabilities.PrismSingleAngleAccuracyVA;
                sf = ( _capabilities.PrismSingleEDMAccuracyPPM / 1000000.0 ) + 1;
                edmConstant = _capabilities.PrismSingleEDMAccuracy;
                return;
            }
            if ( dr == false && tracking == true )
            {
                ha = _capabilities.PrismTrackingAngleAccuracyHA;
                va = _capabilities.PrismTrackingAngleAccuracyVA;
                sf = ( _capabilities.PrismTrackingEDMAccuracyPPM / 1000000.0 ) + 1;
                edmConstant = _capabilities.PrismTrackingEDMAccuracy;
                return;
            }
            if ( dr && tracking == false )
            {
                ha = _capabilities.DRSingleAngleAccuracyHA;
                va = _capabilities.DRSingleAngleAccuracyVA;
                sf = ( _capabilities.DRSingleEDMAccuracyPPM / 1000000.0 ) + 1;
                edmConstant = _capabilities.DRSingleEDMAccuracy;
                return;
            }

            ha = _capabilities.DRTrackingAngleAccuracyHA;
            va = _capabilities.DRTrackingAngleAccuracyVA;
            sf = ( _capabilities.DRTrackingEDMAccuracyPPM / 1000000.0 ) + 1;
            edmConstant = _capabilities.DRTrackingEDMAccuracy;
        }

        /// <summary>
        /// Only intermediate updates refresh the idle angles; lock status is updated from both
        /// updates and the completion.
        /// </summary>
        void HandleMeasurementProgress(bool complete, Brimeto.Sally.InstrumentManager.MeasureData measureData)
        {
            if ( !complete )
            {
                HandleIdleData ( measureData.AngleData );
            }

            HandleLockData ( measureData.LockStatus );
        }

        /// <summary>
        /// Converts the instrument's 1e-5 m steps to metres: 150000 gives 1.5 m.
        /// </summary>
        static double DistanceMeterToMeter ( double value )
        {
            return value / 100000;
        }

        /// <summary>
        /// Converts metres to 1e-5 m steps: 0.002 m gives 200.
        /// </summary>
        static double MeterToDistanceMeter ( double value )
        {
            return value * 100000;
        }

        /// <summary>
        /// Reduces distance and vertical angle in place for the 360 prism or the multi-track
        /// target; with correction Off the values stay unchanged.
        /// </summary>
        void AddPrismCorrection ( ref SXSeriesMeasurement measurement )
        {
            switch ( _data.PrismCorrection )
            {
                case PrismCorrectionType.Brimeto360Passive:
                    Helper.reduce_PrismTOTAL_SSeries360Prism ( ref measurement.Distance, ref measurement.Va );
                    break;
                case PrismCorrectionType.BrimetoMultiTrackPassive:
                    Helper.reduce_PrismTOTAL_BrimetoMultiTrackTarget ( ref measurement.Distance, ref measurement.Va, false );
                    break;
            }
        }

        #endregion

        #region tracking

        /// <summary>
        /// Reflects only synchronous tracking started or stopped through this class; idle-angle
        /// tracking does not set it.
        /// </summary>
        internal bool IsTrackingActive ( )
        {
            return _data.IsDistanceTrackingOn;
        }

        // ReSharper disable once UnusedMember.Global
        public Brimeto.Sally.InstrumentManager.AngleData WaitForAngles ( )
        {
            // Blocks until the next tracking event and returns its angles; tracking or idle angles
            // must be running for one to arrive.
            this.WaitForEvent<Brimeto.Sally.InstrumentManager.Tracking_Event>(out var response);
            return response.Data.AngleData;
        }

        /// <summary>
        /// Idle angle tracking at 5 Hz; it does not set the distance tracking flag.
        /// </summary>
        internal void StartIdleTracking ( )
        {
            StartTracking(Brimeto.Sally.InstrumentManager.TrackingRate.Frequency5Hz, Brimeto.Sally.InstrumentManager.TrackingMode.IdleAngles);
        }

        /// <summary>
        /// The flag is set after the start request returned without throwing.
        /// </summary>
        internal void StartSynchTracking ( Brimeto.Sally.InstrumentManager.TrackingRate rate )
        {
            StartTracking(rate, Brimeto.Sally.InstrumentManager.TrackingMode.Synch);
            _data.IsDistanceTrackingOn = true;
        }

        /// <summary>
        /// Starts tracking in the given mode and rate; a ClientSoftwareError status is not thrown,
        /// every other failure is.
        /// </summary>
        private void StartTracking ( Brimeto.Sally.InstrumentManager.TrackingRate rate, Brimeto.Sally.InstrumentManager.TrackingMode mode)
        {
            var request = new Brimeto.Sally.InstrumentManager.StartTracking_Request
                          {
                              Mode = mode,
                              OutputRate = rate
            };

            var requestInfo = _imDeviceHandler.SendRequest < Brimeto.Sally.InstrumentManager.StartTracking_Response > ( request, out var response );
            if ( !requestInfo.IsOk && requestInfo.Status != RequestStatus.ClientSoftwareError )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        /// <summary>
        /// The flag is cleared only after the stop request returned, so a throwing stop leaves it
        /// set.
        /// </summary>
        internal void StopTracking ( )
        {
            SendRequestToInstrument(new Brimeto.Sally.InstrumentManager.StopTracking_Request(  ));
            _data.IsDistanceTrackingOn = false;
        }

        /// <summary>
        /// Builds observations from one tracking sample, fires them with the tilt out-of-range
        /// flag, then updates idle angles and lock state, and fires tilt data only while tilt
        /// streaming is active. Tracking data carries no standard deviations, so no precision
        /// observations are produced.
        /// </summary>
        void HandleTrackingData(Brimeto.Sally.InstrumentManager.TrackingData data)
        {
            SXSeriesMeasurement measurement = default(SXSeriesMeasurement);

            measurement.TimeValid = data.Time.ParsedOk && data.Counter.ParsedOk;
            measurement.DistanceValid = data.DistData.Status == Brimeto.Sally.InstrumentManager.DistStatus.Ok;
            measurement.AnglesValid = data.AngleData.Status == Brimeto.Sally.InstrumentManager.AngleStatus.Ok;
            measurement.Distance = DistanceMeterToMeter((uint)data.DistData.SlopeDistance);
            measurement.Ha = Helper.CorrectedRadianAngle(data.AngleData.H);
            measurement.Va = Helper.CorrectedRadianAngle(data.AngleData.V);
            measurement.StdDevDistance = 0;
            measurement.StdDevAcross = 0;
            // Out-of-range tilt still counts as valid here so its values are reported.
            measurement.TiltValid = (Byte)data.TiltData.Status == 0 || data.TiltData.Status == Brimeto.Sally.InstrumentManager.TiltStatus.OkButMoving || data.TiltData.Status == Brimeto.Sally.InstrumentManager.TiltStatus.OutOfRange; //  Total did not transmit out of range tilt
            // Tilt is flagged out of range only while tilt compensation is on.
            measurement.TiltOutOfRange = data.TiltData.Status == Brimeto.Sally.InstrumentManager.TiltStatus.OutOfRange && data.TiltData.TiltCompensationState == Brimeto.Sally.InstrumentManager.State.On;  //  only as long as compensation is on

            if (measurement.TimeValid)
            {
                Helper.SyncTimeToUtcDateTime(data.Time, Connection.SensorSystemTimeOffset, out measurement.MeasTime);
                measurement.Counter = data.Counter.Value;
            }
            if (measurement.TiltValid)
            {
                measurement.Tilt.Sighting = data.TiltData.Sighting;
                measurement.Tilt.Trunnion = data.TiltData.Trunnion;
            }

            var ssiObservations = new ObservationContainer ( CreateObservations ( measurement, true ) );
            _sensor.GetInterfaceInternal<SsiTracking>().FireTrackingEvent(ssiObservations, measurement.TiltOutOfRange);
            HandleIdleData(data.AngleData);
            HandleLockData(data.LockStatus);
            if (_sensor.GetInterfaceInternal<SsiTilt>().StreamingState == StreamingState.Active)
            {
                HandleTiltData(data.TiltData);
            }
        }

        /// <summary>
        /// Only samples with raw status 0 update CurrentHa and CurrentVa, which IsInstrumentInFace1
        /// reads, and fire the idle angle event.
        /// </summary>
        void HandleIdleData(Brimeto.Sally.InstrumentManager.AngleData angleData)
        {
            if ((byte)angleData.Status == 0)
            {
                var idle = _sensor.GetInterfaceInternal<SsiIdleAngles>();

                _data.CurrentHa = Helper.CorrectedRadianAngle ( angleData.H );
                _data.CurrentVa = Helper.CorrectedRadianAngle ( angleData.V );

                idle.FireIdleAngleEvent ( _data.CurrentHa, _data.CurrentVa );
            }
        }

        #endregion

        #region vision

        /// <summary>
        /// True when any one of the four camera capabilities is reported.
        /// </summary>
        internal bool SupportsVision ( )
        {
            if (Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainMeasureCamera) ||
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainOverviewCamera) ||
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainPlummetCamera) ||
                Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTeleCamera))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// FaceTele is the combined camera and is available with any of tele, measure or overview;
        /// FootPrintAndTeleLaserPointer needs measure or overview; unknown values give false.
        /// </summary>
        internal bool SupportsCamera ( CameraInformation cameraInfo )
        {
            switch ( cameraInfo )
            {
            case CameraInformation.FaceTele:
                return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTeleCamera) ||
                        Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainMeasureCamera) ||
                       Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainOverviewCamera);
            case CameraInformation.FaceTeleLowZoom:
                return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTeleCamera);
            case CameraInformation.FaceMeasuringOverview:
                return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainMeasureCamera);
            case CameraInformation.FaceWideAngle:
                return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainOverviewCamera);
            case CameraInformation.FootPrint:
                return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainPlummetCamera);
            case CameraInformation.FootPrintAndTeleLaserPointer:
                return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainMeasureCamera) ||
                       Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainOverviewCamera);
            default:
                return false;
            }
        }

        /// <summary>
        /// Only the combined camera streams over UDP, and only when UDP video is enabled and
        /// supported.
        /// </summary>
        internal bool CameraSupportsUDPVideo ( Brimeto.Sally.CameraS.CameraId camera )
        {
            return ( camera == Brimeto.Sally.CameraS.CameraId.BundleCam && SupportsUDPVideo ( ) );
        }

        internal bool SupportsUDPVideo ( )
        {
            // Both the sensor's EnableUDP setting and the instrument capability are required.
            return _sensor.EnableUDP &&
                   Supports( Brimeto.Sally.SallyInstrument.CapabilityId.MainVideoOverUdp);
        }

        internal bool SupportsSetVideoFragmentSize ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainVideoFragmentSize);
        }


        /// <summary>
        /// Replaces any earlier camera object, registers the CCB camera client, and when UDP video
        /// is supported also connects UDP and registers a second client for it. The camera object
        /// gets both handlers (UDP null otherwise). The maximum fragment size is set when
        /// supported: 10000 bytes, or 65000 with UDP.
        /// </summary>
        internal void RegisterCcbCamera ( )
        {
            if ( CcbCamera != null )
            {
                CcbCamera.Dispose ( );
                CcbCamera = null;
            }

            _sensor.XnpConnection.RegisterClient
                ( (byte) Brimeto.Sally.Sally.DeviceType.Ccb_Camera
                , 0u
                , out _ccbCameraDeviceHandler
                , false );

            if ( SupportsUDPVideo ( ) )
            {
                // UDP is connected before the UDP client is registered on it.
                Connection.ConnectUDP();
                _sensor.XnpConnection.RegisterClient
                    ( (byte) Brimeto.Sally.Sally.DeviceType.Ccb_Camera
                    , 0u
                    , out _ccbCameraUDPDeviceHandler
                    , true );
                _ccbCameraUDPDeviceHandler.FiEvent += OnCameraClientFiEventUDP;
            }

            CcbCamera = new Brimeto.Sally.Common.Vision.Camera ( _ccbCameraDeviceHandler, _ccbCameraUDPDeviceHandler, _sensor );
            CcbCamera.VideoEvent += OnCameraVideoEvent;
            _ccbCameraDeviceHandler.FiEvent += OnCameraClientFiEvent;

            if ( SupportsSetVideoFragmentSize ( ) )
            {
                ushort size = 10000;
                if ( SupportsUDPVideo ( ) )
                {
                    size = 65000;
                }

                
                var requestInfo = CcbCamera.SetMaxFragmentSize ( size );
                if ( !requestInfo.IsOk )
                {
                    throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, "Set camera max fragment size failed;",  Connection.RootCauses );
                }
            }
        }

        /// <summary>
        /// Throws when the camera was never registered. Target illumination is switched off while
        /// the camera still exists, handlers are detached, the camera is disposed, and clients are
        /// unregistered only while the connection is up; both handler fields end null.
        /// </summary>
        internal void UnregisterCcbCamera ( )
        {
            if ( _ccbCameraDeviceHandler == null )
            {
                throw new InvalidOperationException ( "CCB camera Device handler object must not be null." );
            }

            CcbCamera.SetTargetIllumination ( Brimeto.Sally.CameraS.IlluminationState.Off, false /*not persistent*/, 1 );

            _ccbCameraDeviceHandler.FiEvent -= OnCameraClientFiEvent;
            if ( SupportsUDPVideo ( ) )
            {
                _ccbCameraUDPDeviceHandler.FiEvent -= OnCameraClientFiEventUDP;
            }
            CcbCamera.VideoEvent -= OnCameraVideoEvent;
            
            CcbCamera.Dispose();
            CcbCamera = null;

            if ( _sensor.XnpConnection.IsConnected )
            {
                _sensor.XnpConnection.UnregisterClient ( _ccbCameraDeviceHandler );
                if ( SupportsUDPVideo ( ) )
                {
                    _sensor.XnpConnection.UnregisterClient ( _ccbCameraUDPDeviceHandler );
                }
            }

            _ccbCameraDeviceHandler = null;
            _ccbCameraUDPDeviceHandler = null;
        }

        /// <summary>
        /// Plummet camera registration works like the CCB one but without UDP; an earlier camera
        /// object is disposed first.
        /// </summary>
        internal void RegisterPlummetCamera ( )
        {
            if ( PlummetCamera != null )
            {
                PlummetCamera.Dispose ( );
                PlummetCamera = null;
            }

            _sensor.XnpConnection.RegisterClient
                ( (byte) Brimeto.Sally.Sally.DeviceType.Plummet_Camera
                , 0u
                , out _plummetCameraDeviceHandler
                , false );

            PlummetCamera = new Brimeto.Sally.Common.Vision.Camera ( _plummetCameraDeviceHandler, null, _sensor );
            PlummetCamera.VideoEvent += OnCameraVideoEvent;
            _plummetCameraDeviceHandler.FiEvent += OnCameraClientFiEvent;
        }

        /// <summary>
        /// Throws when never registered; the camera is disposed and the client unregistered only
        /// while connected.
        /// </summary>
        internal void UnregisterPlummetCamera ( )
        {
            if ( _plummetCameraDeviceHandler == null )
            {
                throw new InvalidOperationException ( "Plummet camera device handler object must not be null." );
            }

            _plummetCameraDeviceHandler.FiEvent -= OnCameraClientFiEvent;
            PlummetCamera.VideoEvent -= OnCameraVideoEvent;
            PlummetCamera.Dispose ( );
            PlummetCamera = null;
            if ( _sensor.XnpConnection.IsConnected )
            {
                _sensor.XnpConnection.UnregisterClient ( _plummetCameraDeviceHandler );
            }
            _plummetCameraDeviceHandler = null;
        }

        /// <summary>
        /// FootPrint uses the plummet camera and every other value the CCB camera; the result is
        /// null when that camera is not registered.
        /// </summary>
        Brimeto.Sally.Common.Vision.Camera GetXnpCamera ( CameraInformation cameraInfo )
        {
            if ( cameraInfo == CameraInformation.FootPrint )
            {
                return PlummetCamera;
            }

            return CcbCamera;
        }

        /// <summary>
        /// Reads the intrinsic parameters of the camera the value maps to; failures throw with a
        /// read-intrinsic message.
        /// </summary>
        internal Brimeto.Sally.CameraS.IntrinsicCamProperties ReadCameraIntrinsic ( CameraInformation cameraInfo )
        {
            var xnpCamera = GetXnpCamera(cameraInfo);
            var cameraId = GetCameraId ( cameraInfo );

            var intrinsic = new Brimeto.Sally.CameraS.IntrinsicCamProperties();
            var requestInfo = xnpCamera.ReadCameraIntrinsic(cameraId, out intrinsic);
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, "Read camera intrinsic values failed;", Connection.RootCauses);
            }
            return intrinsic;
        }

        /// <summary>
        /// Captures one still image into a memory stream rewound to 0; the caller owns the stream.
        /// The brightness reference window defaults to the whole image around the centre and must
        /// lie inside the image. Capture uses the given parameters plus the cached video settings
        /// of the camera.
        /// </summary>
        internal Stream CaptureImage ( ICaptureParameter[] captureParameters, Brimeto.Ssi.Interfaces.Vision.Camera.CameraInformation cameraInfo, out Brimeto.Sally.CameraS.ImgProperties2 imageProperties )
        {
            var xnpCamera = GetXnpCamera(cameraInfo);
            var cameraId = GetCameraId ( cameraInfo );
            
            var brightnessReferenceWindow = captureParameters.OfType<ICaptureParameterBrightnessReferenceWindow>()
                .SingleOrDefault();

            double centerColumn = 0.5;
            double centerRow = 0.5;
            double windowSize = 1; // 1 = 100%

            if (brightnessReferenceWindow != null)
            {
                centerColumn = brightnessReferenceWindow.NormalizedCenterColumn;
                centerRow = brightnessReferenceWindow.NormalizedCenterRow;
                windowSize = brightnessReferenceWindow.NormalizedWindowSize;
            }

            //  Check arguments
            if ((centerRow + windowSize / 2 > 1) ||
                (centerColumn + windowSize / 2 > 1) ||
                (centerRow - windowSize / 2 < 0) ||
                (centerColumn - windowSize / 2 < 0))
            {
                throw new ArgumentOutOfRangeException("captureParameters", brightnessReferenceWindow, "Brightness window exceeds the image size.");
            }

            // Window size is sent in percent: 1 becomes 100.
            var requestInfo = xnpCamera.SetAutoExposureWindow(cameraId, windowSize * 100, centerColumn, centerRow);
            
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, "Capture image failed;", Connection.RootCauses);
            }


            var imageCaptureParameter = GetImageCaptureParameter(captureParameters, cameraId);
            var oldVideoParam = GetOldVideoParameter(cameraInfo);

            var stream = new MemoryStream();
            stream.Position = 0;
            var binWriter = new BinaryWriter(stream);

            // Set when the link goes down during the capture, so a failure caused by the link loss
            // throws NotConnectedException instead of the mapped request error.
            bool hadLinkdown = false;
            System.EventHandler < Ssi.Connection.ConnectionStateChangedEventArgs > onConnectionStateChanged = ( sender, args ) =>
            {
                if (args.ConnectionState == ConnectionState.Linkdown)
                {
                    hadLinkdown = true;
                }
            };
            _sensor.ConnectionStateChanged += onConnectionStateChanged;
            requestInfo = xnpCamera.CaptureImage(imageCaptureParameter, oldVideoParam, out imageProperties, out _, ref binWriter);
            // The handler is removed right after the capture call, so only link losses during the
            // capture are seen.
            _sensor.ConnectionStateChanged -= onConnectionStateChanged;

            if (!requestInfo.IsOk)
            {
                if ( hadLinkdown )
                {
                    throw new NotConnectedException ( "Linkdown occured during command." );
                }
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, "Capture image failed;", Connection.RootCauses);
            }

            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Changes a running video: applies the zoom first when a zoom parameter is given, then
        /// brightness, exposure window, sharpness, white balance and quality. A failing step is
        /// returned as a request result instead of being thrown.
        /// </summary>
        internal IRequestInfo ChangeVideo ( IVideoCaptureParameter[] captureParameters, Brimeto.Ssi.Interfaces.Vision.Camera.CameraInformation cameraInfo )
        {
            // note , strange , video must run before trying changing it , otherwise exception will be thrown by driver lib
            if ( !GetXnpCamera ( cameraInfo ).IsVideoRunning )
            {
                throw new NotSupportedModeException ( "Video not running!" );
            }

            var zoomParam = captureParameters.OfType<ICaptureParameterVideoDigitalZoom>().SingleOrDefault();

            var xnpCamera = GetXnpCamera(cameraInfo);
            var cameraId = GetCameraId ( cameraInfo );

            // Starts as OK so a call without a zoom parameter goes straight to the remaining
            // settings.
            IRequestInfo requestInfo = new RequestInfo(RequestStatus.OK);
            if ( zoomParam != null )
            {
                var guiZoom = GetZoomStep(zoomParam);
                Int32 zoom;
                Brimeto.Sally.Common.Vision.Camera.ZoomStep zoomStep;
                // A step number missing from the map falls back to instrument zoom 1.
                if (_zoomMap[cameraInfo].TryGetValue(guiZoom, out zoomStep))
                {
                    zoom = zoomStep.Zoom;
                }
                else
                {
                    zoom = 1;
                }

                requestInfo = xnpCamera.Zoom(cameraId, zoom);
                _cameraStateCaches[cameraInfo].LastZoom = zoom;

            }

            if ( !requestInfo.IsOk )
            {
                return requestInfo;
            }

            requestInfo = ApplyVideoChangesExceptZoom(captureParameters, cameraInfo);

            return requestInfo;
        }

        /// <summary>
        /// Returns the caller-side step number matching the last instrument zoom of the camera.
        /// </summary>
        public Int32 GetLastZoomLevel(CameraInformation cameraInfo)
        {
            var instrumentZoom = _cameraStateCaches[cameraInfo].LastZoom;
            return FindZoomInMap(cameraInfo, instrumentZoom);
        }

        /// <summary>
        /// Linear search of the camera's map; the first step whose instrument zoom matches wins,
        /// and no match gives 1.
        /// </summary>
        private Int32 FindZoomInMap(CameraInformation cameraInfo, Int32 instrumentZoom)
        {
            foreach (var guiZoomStep in _zoomMap[cameraInfo])
            {
                if (guiZoomStep.Value.Zoom == instrumentZoom)
                {
                    return guiZoomStep.Key;
                }
            }
            return 1;
        }

        /// <summary>
        /// Apply all changes which the camera supports without restarting the video, except ZOOM.
        /// </summary>
        /// <param name="captureParameters"></param>
        /// <param name="cameraInfo"></param>
        /// <returns></returns>
        private IRequestInfo ApplyVideoChangesExceptZoom(IVideoCaptureParameter[] captureParameters, CameraInformation cameraInfo)
        {
            var xnpCamera = GetXnpCamera(cameraInfo);
            var cameraId = GetCameraId ( cameraInfo );
            var brightnessParam = captureParameters.OfType<ICaptureParameterBrightness>().SingleOrDefault();
            var referenceWindow = captureParameters.OfType<ICaptureParameterBrightnessReferenceWindow>().SingleOrDefault();
            var sharpnessParam = captureParameters.OfType<ICaptureParameterSharpness>().SingleOrDefault();
            var wbParam = captureParameters.OfType<ICaptureParameterWhiteBalance>().SingleOrDefault();
            var qualityParam = captureParameters.OfType<ICaptureParameterVideoQuality>().SingleOrDefault();

            // Omitted parameters fall back to the last accepted value, and each cache is updated
            // only after the camera accepted the change, so the cache tracks what the camera
            // actually uses.
            var brightness = brightnessParam?.Brightness ?? _cameraStateCaches[cameraInfo].LastBrightness;

            var requestInfo = xnpCamera.ChangeVideoBrightness(cameraId, (short) brightness);
            if (!requestInfo.IsOk)
            {
                return requestInfo;
            }
            _cameraStateCaches[cameraInfo].LastBrightness = brightness;

            // The exposure window is sent only when given and is not range-checked here, unlike in
            // CaptureImage.
            if (referenceWindow != null)
            {
                var centerColumn = referenceWindow.NormalizedCenterColumn;
                var centerRow = referenceWindow.NormalizedCenterRow;
                var windowSize = referenceWindow.NormalizedWindowSize;

                requestInfo = xnpCamera.SetAutoExposureWindow(cameraId, windowSize * 100, centerColumn, centerRow);
            }

            if (!requestInfo.IsOk)
            {
                return requestInfo;
            }

            var sharpness = sharpnessParam?.SharpnessModifier ?? _cameraStateCaches[cameraInfo].LastSharpness;

            requestInfo = xnpCamera.ChangeVideoSharpness(cameraId, (ushort) sharpness);
            if (!requestInfo.IsOk)
            {
                return requestInfo;
            }
            _cameraStateCaches[cameraInfo].LastSharpness = sharpness;


            var whiteBalance = wbParam?.WhiteBalanceType ?? _cameraStateCaches[cameraInfo].LastWhiteBalance;

            requestInfo = xnpCamera.ChangeVideoWhiteBalance(cameraId, MapWhiteBalance(whiteBalance));
            if (!requestInfo.IsOk)
            {
                return requestInfo;
            }
            _cameraStateCaches[cameraInfo].LastWhiteBalance = whiteBalance;

            // WLAN connections default to quality 0.4 and radio links to their own default; an
            // explicit quality parameter overrides both.
            var defaultQuality = Defaults.VideoQuality;
            if ( _sensor.ConnectionSettings.ConnectionType == ConnectionType.WlanClient
                || _sensor.ConnectionSettings.ConnectionType == ConnectionType.WlanServer )
            {
                defaultQuality = 0.4;
            }
            else if ( _sensor.XnpConnection.UsesCirronet )
            {
                defaultQuality = Defaults.VideoQualityCirronet;
            }

            var quality = qualityParam?.Quality  ?? defaultQuality;
            // Quality is sent in percent: 0.4 becomes 40. Its result is not part of the returned
            // status.
            xnpCamera.SetVideoQuality((Int32)(quality * 100));

            return requestInfo;
        }

        /// <summary>
        /// With the laser on, the low-zoom tele camera cannot show video and the combined camera
        /// only below zoom step 5: step 4 is allowed, step 5 is not. Other cameras are unaffected.
        /// </summary>
        internal bool VideoAndLaserSupported(CameraInformation cameraInfo, Int32 zoomStep)
        {
            if (cameraInfo == CameraInformation.FaceTeleLowZoom)
            {
                return !_data.IsLaserOn;
            }
            if (cameraInfo == CameraInformation.FaceTele)
            {
                return !_data.IsLaserOn || zoomStep < 5;
            }
            return true;
        }

        /// <summary>
        /// Starts video with the instrument zoom for the requested step (1 when unknown), with
        /// laser pointer video only for FootPrintAndTeleLaserPointer and UDP only for the combined
        /// camera. Video distances are then requested for the camera and the remaining settings
        /// applied; either failure throws.
        /// </summary>
        internal void StartVideo(IEnumerable<IVideoCaptureParameter> captureParameters, CameraInformation cameraInfo)
        {
            var exParams = captureParameters.ToArray();

            var zoomParam = exParams.OfType<ICaptureParameterVideoDigitalZoom>().SingleOrDefault();
            Int32 zoom;
            Brimeto.Sally.Common.Vision.Camera.ZoomStep zoomStep;
            if (_zoomMap[cameraInfo].TryGetValue(GetZoomStep(zoomParam), out zoomStep))
            {
                zoom = zoomStep.Zoom;
            }
            else
            {
                zoom = 1; // just to be sure
            }

            _currentCameraId = GetCameraId(cameraInfo);

            var xnpCamera = GetXnpCamera(cameraInfo);

            var requestInfo = xnpCamera.StartVideo(GetCameraId(cameraInfo), zoom, cameraInfo == CameraInformation.FootPrintAndTeleLaserPointer, CameraSupportsUDPVideo(GetCameraId(cameraInfo)));
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }

            // StartVideo itself sets the zoom, so the cache is updated here.
            _cameraStateCaches[cameraInfo].LastZoom = zoom; // was set with start video

            SetVideoDistanceMode(true, FocusRequester.Camera);

            requestInfo = ApplyVideoChangesExceptZoom(exParams, cameraInfo);
            if (!requestInfo.IsOk)
            {
                throw _sensor.MapToException(requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses);
            }

            // Removing before adding keeps one subscription when video is started again on the
            // same camera.
            xnpCamera.AutoFocusListener -= OnAutoFocusChangedStepperPosition;
            xnpCamera.AutoFocusListener += OnAutoFocusChangedStepperPosition;
        }

        /// <summary>
        /// Downloads a whole file from the instrument-manager file area into memory and returns the
        /// stream rewound to 0; the caller owns it.
        /// </summary>
        private Stream GetImageFromIm(FileArea area, string fileName)
        {
            var helper = new FileTransferDevice(_imDeviceHandler, null);
            var stream = new MemoryStream();
            var binWriter = new BinaryWriter(stream);

            helper.ReadFileFromDevice(area, fileName, binWriter);
            stream.Position = 0;
            return stream;
        }


        /// <summary>
        /// Records the requester's wish, then asks for 10 Hz video distances if either requester
        /// wants them and turns them off only when neither does. Camera off with laser on keeps 10
        /// Hz.
        /// </summary>
        private void SetVideoDistanceMode(bool on, FocusRequester requester)
        {
            if (requester == FocusRequester.Camera)
            {
                _videoDistancesCamera = on;
            }
            else
            {
                _videoDistancesLaser = on;
            }

            var request = new Brimeto.Sally.InstrumentManager.SetVideoDistanceMode_Request ( _videoDistancesCamera || _videoDistancesLaser ? Brimeto.Sally.InstrumentManager.VideoDistanceMode.Frequency10Hz : Brimeto.Sally.InstrumentManager.VideoDistanceMode.Off );
            SendRequestToInstrument ( request );
        }

        internal void StopAllVideos ( )
        {
            _sensor.GetInterfaceInternal<SsiVision>().StopAllVideos();
        }

        /// <summary>
        /// Does nothing when the camera is missing or not streaming. Otherwise it stops the video,
        /// withdraws the camera's video distance wish, drops queued frames and clears
        /// _lastImageProperties, so calibration checks then see no video.
        /// </summary>
        internal void StopVideo ( CameraInformation cameraInfo )
        {
            var xnpCamera = GetXnpCamera(cameraInfo);
            if ( xnpCamera == null || !xnpCamera.IsVideoRunning )
            {
                return;
            }

            var requestInfo = xnpCamera.StopVideo(GetCameraId(cameraInfo));
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }

            SetVideoDistanceMode ( false, FocusRequester.Camera );
            _videoProcessingQueue.ClearWorkItems();
            _lastImageProperties = null;
        }

        public enum FocusRequester
        {
            Camera, Laser
        }

        /// <summary>
        /// Auto focus is on while either requester wants it; the laser requester also switches
        /// video distances, which its auto focus needs. With no camera registered only the flags
        /// and the distance mode change.
        /// </summary>
        public void SetFocusMode(Brimeto.Sally.ServoFocus.FocusMode mode, CameraInformation cameraInfo, FocusRequester requester)
        {
            if (requester == FocusRequester.Camera)
            {
                _AutoFocusCamera = mode == Brimeto.Sally.ServoFocus.FocusMode.Auto;
            }
            else
            {
                _AutoFocusLaser = mode == Brimeto.Sally.ServoFocus.FocusMode.Auto;
                SetVideoDistanceMode(_AutoFocusLaser, FocusRequester.Laser);
            }

            var sxMode = (_AutoFocusCamera || _AutoFocusLaser)
                        ? Brimeto.Sally.ServoFocus.FocusMode.Auto
                        : Brimeto.Sally.ServoFocus.FocusMode.Manual;

            var xnpCamera = GetXnpCamera(cameraInfo);
            if (xnpCamera == null)
            {
                return;
            }

            var requestInfo = xnpCamera.SetFocusMode(sxMode);
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        /// <summary>
        /// Moves the focus to an absolute distance on the mapped camera; does nothing when that
        /// camera is not registered.
        /// </summary>
        public void FocusToDistance(double distance, CameraInformation cameraInfo)
        {
            var xnpCamera = GetXnpCamera(cameraInfo);
            if (xnpCamera == null)
            {
                return;
            }

            var requestInfo = xnpCamera.FocusAbs((TD64)distance);
            if ( !requestInfo.IsOk )
            {
                throw _sensor.MapToException ( requestInfo.Status, requestInfo.ErrorInfo, Connection.RootCauses );
            }
        }

        /// <summary>
        /// Stepper position changes during auto focus are passed on as an auto-focus event; the
        /// file state argument is not used.
        /// </summary>
        private void OnAutoFocusChangedStepperPosition(string curAbsPathFileState)
        {
            _sensor.GetInterfaceInternal<SsiVision>().FireAutoFocusEvent();
        }

        /// <summary>
        /// FaceTele and FootPrintAndTeleLaserPointer both use the combined camera id; the video
        /// queue tells them apart with the frame's laser pointer flag.
        /// </summary>
        private static Brimeto.Sally.CameraS.CameraId GetCameraId(CameraInformation cameraInformation)
        {
            switch (cameraInformation)
            {
                case CameraInformation.FaceTeleLowZoom:
                    return Brimeto.Sally.CameraS.CameraId.TeleCamera;
                case CameraInformation.FaceWideAngle:
                    return Brimeto.Sally.CameraS.CameraId.OverviewCamera;
                case CameraInformation.FaceMeasuringOverview:
                    return Brimeto.Sally.CameraS.CameraId.MeasureCamera;
                case CameraInformation.FootPrint:
                    return Brimeto.Sally.CameraS.CameraId.PlummetCamera;
                case CameraInformation.FaceTele:
                    return Brimeto.Sally.CameraS.CameraId.BundleCam;
                case CameraInformation.FootPrintAndTeleLaserPointer:
                    return Brimeto.Sally.CameraS.CameraId.BundleCam;
                default:
                    throw new ArgumentException("Invalid camera ID.", "cameraInformation");
            }
        }

        /// <summary>
        /// Reads the zoom table once per camera. It comes from the camera when the camera-info
        /// capability is reported; an empty or unavailable table is replaced by the camera's
        /// defaults.
        /// </summary>
        internal void ReadCameraZoomProperties(CameraInformation cameraInfo)
        {
            if (_zoomMap.ContainsKey(cameraInfo))
            {
                return;
            }

            var xnpCamera = GetXnpCamera(cameraInfo);
            var cameraId = GetCameraId(cameraInfo);

            var map = new Dictionary<Int32, Brimeto.Sally.Common.Vision.Camera.ZoomStep>();
            if (Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainCameraInfo))
            {
                map = xnpCamera.ReadCameraZoomProperties(cameraId, cameraInfo == CameraInformation.FootPrintAndTeleLaserPointer);
            }

            if (map.Count == 0)
            {
                map = xnpCamera.ZoomDefaults(cameraId);
            }

            _zoomMap.Add(cameraInfo, map);

            DumpZoomMaps(cameraInfo);
        }

        private void DumpZoomMaps(CameraInformation cameraInfo)
        {
        }

        /// <summary>
        /// Magnifications in the map's enumeration order; an empty map yields a single
        /// magnification of 1.0.
        /// </summary>
        internal Double[] GetMagnificationArray ( CameraInformation cameraInfo )
        {
            int counter = 0;
            var magnificationArr = new Double[_zoomMap[cameraInfo].Count];
            foreach (var zoomKeyValuePair in _zoomMap[cameraInfo])
            {
                magnificationArr[counter++] = zoomKeyValuePair.Value.Magnification;
            }
            if (magnificationArr.Length == 0)
            {
                magnificationArr = new []{1.0};
            }
            return magnificationArr;
        }

        /// <summary>
        /// Missing brightness and sharpness become 0 and missing white balance becomes Auto.
        /// </summary>
        private Brimeto.Sally.Common.Vision.ImageCaptureParameter GetImageCaptureParameter(ICaptureParameter[] captureParameters, Brimeto.Sally.CameraS.CameraId cameraId)
        {
            var newCaptureParameter = new Brimeto.Sally.Common.Vision.ImageCaptureParameter ( cameraId );

            var ssiBrightness = captureParameters.OfType<ICaptureParameterBrightness>().SingleOrDefault();
            newCaptureParameter.Brightness = (short) (ssiBrightness?.Brightness ?? 0);

            var ssiSharpness = captureParameters.OfType<ICaptureParameterSharpness>().SingleOrDefault();
            newCaptureParameter.Sharpness = (ushort) (ssiSharpness?.SharpnessModifier ?? 0);

            var ssiWhiteBalance = captureParameters.OfType<ICaptureParameterWhiteBalance>().SingleOrDefault();
            newCaptureParameter.WhiteBalanceType = ssiWhiteBalance != null ? MapWhiteBalance(ssiWhiteBalance.WhiteBalanceType) : MapWhiteBalance(WhiteBalanceType.Auto);

            return newCaptureParameter;
        }

        /// <summary>
        /// Builds capture parameters from the camera's cached video brightness, sharpness and white
        /// balance.
        /// </summary>
        private Brimeto.Sally.Common.Vision.ImageCaptureParameter GetOldVideoParameter(CameraInformation cameraInfo)
        {
            var oldVideoParameter = new Brimeto.Sally.Common.Vision.ImageCaptureParameter(GetCameraId(cameraInfo));

            oldVideoParameter.Brightness = (Int16)_cameraStateCaches[cameraInfo].LastBrightness;
            oldVideoParameter.Sharpness = (ushort)_cameraStateCaches[cameraInfo].LastSharpness;
            oldVideoParameter.WhiteBalanceType = MapWhiteBalance(_cameraStateCaches[cameraInfo].LastWhiteBalance);

            return oldVideoParameter;
        }

        /// <summary>
        /// Incandescent maps to the instrument's LightBulb; values other than the four listed
        /// throw.
        /// </summary>
        private static Brimeto.Sally.CameraS.WhiteBalanceType MapWhiteBalance(WhiteBalanceType whiteBalance)
        {
            switch (whiteBalance)
            {
                case WhiteBalanceType.Auto:
                    return Brimeto.Sally.CameraS.WhiteBalanceType.Automatic;
                case WhiteBalanceType.Daylight:
                    return Brimeto.Sally.CameraS.WhiteBalanceType.Daylight;
                case WhiteBalanceType.Incandescent:
                    return Brimeto.Sally.CameraS.WhiteBalanceType.LightBulb;
                case WhiteBalanceType.Cloudy:
                    return Brimeto.Sally.CameraS.WhiteBalanceType.Cloudy;
                default:
                    throw new ArgumentException("Unsupported white balance type.");
            }
        }

        /// <summary>
        /// No zoom parameter means step 1.
        /// </summary>
        static Int32 GetZoomStep(ICaptureParameterVideoDigitalZoom zoomParam)
        {
            Int32 zoom = 1;
            if ( zoomParam != null )
            {
                zoom = zoomParam.ZoomStep;
            }
            return zoom;
        }

        #endregion

        #region ProcessingQueues

        /// <summary>
        /// Frames are dropped unless the link is up. The camera id is mapped back to
        /// CameraInformation (the combined camera split by its laser pointer flag, unknown ids
        /// treated as FaceTele), the frame's properties are kept for calibration checks, and the
        /// frame is fired with the cached white balance.
        /// </summary>
        void VideoProcessingQueueOnDoWork(object sender, ProcessingQueueEventArgs<Brimeto.Sally.Common.Vision.VideoEventArg> args)
        {
            if(_sensor.ConnectionState != ConnectionState.Linkup)
            {
                return;
            }

            var cameraInfo = CameraInformation.FaceTele;
            switch ( args.Work.CameraId )
            {
                case Brimeto.Sally.CameraS.CameraId.TeleCamera:
                    cameraInfo = CameraInformation.FaceTeleLowZoom;
                    break;
                case Brimeto.Sally.CameraS.CameraId.OverviewCamera:
                    cameraInfo = CameraInformation.FaceWideAngle;
                    break;
                case Brimeto.Sally.CameraS.CameraId.MeasureCamera:
                    cameraInfo = CameraInformation.FaceMeasuringOverview;
                    break;
                case Brimeto.Sally.CameraS.CameraId.BundleCam:
                    cameraInfo = args.Work.UseLaserPointerCamera ? CameraInformation.FootPrintAndTeleLaserPointer : CameraInformation.FaceTele;
                    break;
                case Brimeto.Sally.CameraS.CameraId.PlummetCamera:
                    cameraInfo = CameraInformation.FootPrint;
                    break;
            }
           

            _lastImageProperties = args.Work.ImageProperties;
            _sensor.GetInterfaceInternal<SsiVision>().FireVideoEvent(cameraInfo, args.Work.Frame, args.Work.ImageProperties, _cameraStateCaches[cameraInfo].LastWhiteBalance);
        }

        void VideoProcessingQueueOnWorkException(object sender, ProcessingQueueExceptionEventArgs<Brimeto.Sally.Common.Vision.VideoEventArg> args)
        {
        }

        /// <summary>
        /// Frames only enter the queue here, so the camera event path does no further work.
        /// </summary>
        void OnCameraVideoEvent(object sender, Brimeto.Sally.Common.Vision.VideoEventArg e)
        {
            _videoProcessingQueue.QueueForWork(e);
        }

        void PanoramaProcessingQueueOnWorkException(object sender, ProcessingQueueExceptionEventArgs<Brimeto.Sally.Panorama.PanoramaUpdate_Event> args)
        {
        }

        /// <summary>
        /// Waits while the connection is down, fires the status update, downloads the image, and
        /// fires the capture once per captured-image count. Downloading comes before the duplicate
        /// check, so a repeated update still downloads its file.
        /// </summary>
        void PanoramaProcessingQueueOnDoWork(object sender, ProcessingQueueEventArgs<Brimeto.Sally.Panorama.PanoramaUpdate_Event> args)
        {
            // This event is never set, so each WaitOne acts as a one-second pause.
            var dummyEvent = new ManualResetEvent(false);
            while (!Connection.IsConnected)
            {
                dummyEvent.WaitOne(1000);
                if (_sensor.ConnectionState == ConnectionState.Linkdown)
                {
                    // We don't want to get stuck if we're offline and the queue is not cleared.
                    return;
                }
            }

            var vision = _sensor.GetInterfaceInternal<SsiVision>();
            vision.FirePanoramaStatusUpdate(args.Work);

            var stream = GetImageFromIm(args.Work.FileArea, args.Work.ImageFileName);
            if (!_panoramaFileNumbers.Contains((int)args.Work.Estimation.ImagesCaptured))
            {
                vision.FirePanoramaCapture(args.Work, stream);
                _panoramaFileNumbers.Add((int)args.Work.Estimation.ImagesCaptured);
            }
        }

        #endregion

        #region target illumination

        /// <summary>
        /// Target illumination support comes from its own capability.
        /// </summary>
        internal bool SupportsTargetIllumination ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainTil2);
        }

        /// <summary>
        /// Off, On and Flashing map one to one; any other state throws.
        /// </summary>
        private static Brimeto.Sally.CameraS.IlluminationState MapIlluminationState(StatusLightState state)
        {
            switch (state)
            {
                case StatusLightState.Off:
                    return Brimeto.Sally.CameraS.IlluminationState.Off;
                case StatusLightState.On:
                    return Brimeto.Sally.CameraS.IlluminationState.On;
                case StatusLightState.Flashing:
                    return Brimeto.Sally.CameraS.IlluminationState.Flashing;
                default:
                    throw new ArgumentOutOfRangeException("Unsupported status light state.");
            }
        }

        /// <summary>
        /// Switches illumination through the CCB camera without making it persistent; CcbCamera
        /// must be registered.
        /// </summary>
        public void SetTargetIllumination ( StatusLightState state )
        {
            CcbCamera.SetTargetIllumination(MapIlluminationState(state), false /*not persistent*/, 1);
        }

        #endregion

        #region panorama

        internal bool SupportsPanorama ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainPanorama);
        }

        /// <summary>
        /// Refuses to start while the laser is on. When the left edge's horizontal angle exceeds
        /// the right edge's, the frame crosses zero and the right edge moves up by 2π: 6.0 to 0.5
        /// becomes 6.0 to about 6.783. Received images are forgotten before the start, and the
        /// header file name comes from the response.
        /// </summary>
        internal void StartPanorama(Brimeto.Sally.InstrumentManager.SphericalAngle topLeft, Brimeto.Sally.InstrumentManager.SphericalAngle bottomRight, Brimeto.Sally.Panorama.PanoramaResolution resolution, int overlap, Brimeto.Sally.Panorama.ExposureMode exposureMode)
        {
            if (_data.IsLaserOn)
            {
                throw new LaserPointerException();
            }

            if (topLeft.Ha > bottomRight.Ha)
            {
                bottomRight.Ha += (TD64) (2f * Math.PI);
            }

            var request = new Brimeto.Sally.Panorama.StartPanoramaRectangularFrame_Request(resolution, topLeft, bottomRight, (TU8) overlap, exposureMode);
            _panoramaFileNumbers.Clear();
            SendRequestToInstrument<Brimeto.Sally.Panorama.StartPanoramaRectangularFrame_Response>(request, out var response);
            _panoramaHeaderFileName = response.PanoramaHeaderFileName;
        }

        /// <summary>
        /// Polygon frames are sent as given, with no wrap adjustment; the laser rule and the header
        /// handling match the rectangular start.
        /// </summary>
        internal void StartPanorama ( IEnumerable<Brimeto.Sally.InstrumentManager.SphericalAngle> vertices, Brimeto.Sally.Panorama.PanoramaResolution resolution, int overlap, Brimeto.Sally.Panorama.ExposureMode exposureMode )
        {
            if ( _data.IsLaserOn )
            {
                throw new LaserPointerException ( );
            }

            var request = new Brimeto.Sally.Panorama.StartPanoramaPolygonalFrame_Request(resolution, vertices.ToArray(), (TU8) overlap, exposureMode);

            _panoramaFileNumbers.Clear();
            SendRequestToInstrument<Brimeto.Sally.Panorama.StartPanoramaPolygonalFrame_Response>(request, out var response);
            _panoramaHeaderFileName = response.PanoramaHeaderFileName;
        }

        /// <summary>
        /// Queued panorama updates are dropped after the stop request.
        /// </summary>
        internal void StopPanorama ( )
        {
            SendRequestToInstrument(new Brimeto.Sally.Panorama.StopPanorama_Request(  ));
            _panoramaProcessingQueue.ClearWorkItems ( );
        }

        void CompletePanorama ( SsiException exception )
        {
            _sensor.GetInterfaceInternal<SsiVision> ( ).FirePanoramaComplete ( exception );
        }

        /// <summary>
        /// Only queues the update; downloading happens on the panorama queue.
        /// </summary>
        void HandlePanoramaUpdate(Brimeto.Sally.Panorama.PanoramaUpdate_Event panoramaUpdateEvent)
        {
            _panoramaProcessingQueue.QueueForWork ( panoramaUpdateEvent );
        }

        /// <summary>
        /// When the queue drains, the received count is compared with the completion's image number
        /// and missing images are recovered; completion is fired with no error either way.
        /// </summary>
        void HandlePanoramaComplete(Brimeto.Sally.Panorama.PanoramaComplete_Event panoramaCompleteEvent)
        {
            // Wait for ProcessingQueue to handle all available updates 
            if ( _panoramaProcessingQueue.WaitForIdle ( ) )
            {
                // Double-check that we received as many updates as expected
                CheckForMissingPanoramaUpdatesAndResolve ( (int) panoramaCompleteEvent.ImageNumber );
            }
            CompletePanorama ( null ); 
        }

        /// <summary>
        /// Applies the same zero-crossing wrap as StartPanorama. Start time is now, so the elapsed
        /// part of the estimate is close to zero.
        /// </summary>
        internal IPanoramaEstimate EstimatePanorama ( Brimeto.Sally.InstrumentManager.SphericalAngle topLeft, Brimeto.Sally.InstrumentManager.SphericalAngle bottomRight, Brimeto.Sally.Panorama.PanoramaResolution resolution, int overlap )
        {
            if (topLeft.Ha > bottomRight.Ha)
            {
                bottomRight.Ha += (TD64) (2f * Math.PI);
            }

            var request = new Brimeto.Sally.Panorama.EstimatePanoramaRectangularFrame_Request(resolution, topLeft, bottomRight, (TU8) overlap);

            SendRequestToInstrument(request);

            SendRequestToInstrument<Brimeto.Sally.Panorama.EstimatePanoramaRectangularFrame_Response>(request, out var response);

            return MapToEstimate((ushort)response.Estimation.ImagesCaptured, (ushort)response.Estimation.ImagesTotal, DateTime.Now, (int)response.Estimation.TimePredicted, _sensor.XnpConnection.UsesCirronet);
        }

        /// <summary>
        /// Polygon estimates send the vertices as given.
        /// </summary>
        internal IPanoramaEstimate EstimatePanorama (IEnumerable<Brimeto.Sally.InstrumentManager.SphericalAngle> vertices, Brimeto.Sally.Panorama.PanoramaResolution resolution, int overlap)
        {
            var request = new Brimeto.Sally.Panorama.EstimatePanoramaPolygonalFrame_Request(resolution, vertices.ToArray(), (TU8) overlap);

            SendRequestToInstrument(request);

            SendRequestToInstrument< Brimeto.Sally.Panorama.EstimatePanoramaPolygonalFrame_Response>(request, out var response);

            return MapToEstimate((ushort)response.Estimation.ImagesCaptured, (ushort)response.Estimation.ImagesTotal, DateTime.Now, (int)response.Estimation.TimePredicted, _sensor.XnpConnection.UsesCirronet);
        }

        /// <summary>
        /// Over a radio link one second per image is added: 20 images and 60000 ms predicted become
        /// 80000 ms. The remaining time is the predicted time minus the time elapsed since
        /// startTime.
        /// </summary>
        internal static PanoramaEstimate MapToEstimate(int imagesDone, int imagesTotal, DateTime startTime, int msPredicted, bool connectionViaRadio)
        {
            var timeElapsed = (int)(DateTime.Now.Subtract(startTime).TotalMilliseconds);

            if (connectionViaRadio)
            {
                //  add var overhead;
                msPredicted = msPredicted + (imagesTotal * 1000);
            }

            var timeEstimate = new TimeEstimate(TimeSpan.FromMilliseconds(timeElapsed), TimeSpan.FromMilliseconds(msPredicted) - TimeSpan.FromMilliseconds(timeElapsed), TimeSpan.FromMilliseconds(msPredicted));
            return new PanoramaEstimate(imagesDone, imagesTotal, timeEstimate);
        }

        /// <summary>
        /// Fewer or more received images than expected trigger recovery through the sensor's retry
        /// helper, with up to three attempts.
        /// </summary>
        void CheckForMissingPanoramaUpdatesAndResolve(int expectedCount)
        {
            var count = _panoramaFileNumbers.Count();
            if (count != expectedCount)
            {
                // Panorama is completed but too few updates were received. Try recovering missing part from the panorama header file.
                Func<bool> method = RecoverFromMissedPanoramaComplete;
                _sensor.RetryRecover ( 3, method );
            }
        }

        /// <summary>
        /// Reads the panorama header and, for each image not yet fired, downloads it and fires a
        /// capture with an empty estimation, recording its image number.
        /// </summary>
        private bool RecoverFromMissedPanoramaComplete()
        {
            var updateInfos = ReadPanoramaHeader("Xnp_0206", FileArea.Panorama, _panoramaHeaderFileName);

            var vision = _sensor.GetInterfaceInternal<SsiVision>();

            foreach (var updateInfo in updateInfos)
            {
                if (!_panoramaFileNumbers.Contains((int) updateInfo.ImageNumber))
                {
                    var stream = GetImageFromIm(updateInfo.FileArea, updateInfo.ImageFileName);

                    var eventData = new Brimeto.Sally.Panorama.PanoramaUpdate_Event
                    {
                        ImageFileName = updateInfo.ImageFileName,
                        FileArea = updateInfo.FileArea,
                        ImgProperties = updateInfo.ImgProperties,
                        Estimation = new Brimeto.Sally.Panorama.PanoramaEstimation(),
                        
                    };

                    if (!_panoramaFileNumbers.Contains((int) updateInfo.ImageNumber))
                    {
                        vision.FirePanoramaCapture(eventData, stream);
                        _panoramaFileNumbers.Add((int) updateInfo.ImageNumber);
                    }
                }
            }
            return true; // No need to retry, trying to detect more missed updates is considered overkill

        }


        /// <summary>
        /// Reads and parses the panorama header file, checking its version tag first.
        /// </summary>
        IEnumerable<Brimeto.Sally.Panorama.PanoramaUpdateInfo> ReadPanoramaHeader(string version, FileArea area, string fileName)
        {
            var file = new Brimeto.Sally.Panorama.PanoramaHeaderFile();

            ReadFileFromIm(file, version, area, fileName);

            return file.UpdateInfos;
        }

        /// <summary>
        /// Downloads the file into memory, requires its first 10 characters to begin with the given
        /// version tag (case ignored), skips a 4-byte id and hands the rest to the file's parser. A
        /// wrong tag throws SsiException.
        /// </summary>
        private void ReadFileFromIm(DeviceValueType file, string version, FileArea area, string fileName)
        {
            var helper = new FileTransferDevice(_imDeviceHandler, null);

            using (var stream = new MemoryStream())
            {
                var binWriter = new BinaryWriter(stream);

                helper.ReadFileFromDevice(area, fileName, binWriter);

                stream.Position = 0;

                using (var binReader = new BinaryReader(stream))
                {
                    var tagText = new string(binReader.ReadChars(10));

                    if (!tagText.StartsWith(version, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new SsiException("Invalid data file", 0);
                    }

                    binReader.ReadInt32(); //  matches global protocol id , currently not transfered

                    file.ParseBinaryStream (binReader, (Int32)(stream.Length - 10));
                }
            }
        }

        #endregion

        #region scanning

        /// <summary>
        /// Scanning is available with the angular grid scan capability.
        /// </summary>
        internal bool SupportsScanning ( )
        {
            return Supports(Brimeto.Sally.SallyInstrument.CapabilityId.MainAngularGridScan);
        }

        /// <summary>
        /// Chooses the estimation request by frame type: polygon and planar frames send vertices,
        /// every rectangle variant uses the frame's bounding rectangle, and other types throw. The
        /// instrument's duration in milliseconds and point count become the returned estimate.
        /// </summary>
        internal IScanEstimate EstimateScan ( IFrame frame, IScanResolution resolution )
        {
            Brimeto.Sally.InstrumentManager.ScanEstimation estimation;

            switch ( frame.FrameType )
            {
            case FrameType.Polygon:
                estimation = ScanEstimationPolygonal ( (IFramePolygonal) frame, resolution );
                break;

            case FrameType.Planar:
                estimation = ScanEstimationPlanar ( (IFramePolygonal) frame, resolution );
                break;

            case FrameType.Rectangle:
            case FrameType.RectangleLimitedHaReverse:
            case FrameType.RectangleLimitedVaPositiveSide:
            case FrameType.RectangleLimitedVaNegativeSide:
            case FrameType.RectangleUnknownLimit:
                estimation = ScanEstimationRectangular ( frame, resolution );
                break;

            default:
                throw new Exception ( "Invalid FrameType for estimation." );
            }

            int predictedPoints = (int) estimation.PredictedNrOfPoints;
            return new ScanEstimate ( TimeSpan.FromMilliseconds ( (int) estimation.PredictedDuration ), predictedPoints );
        }

        /// <summary>
        /// Needs a frame that exposes a bounding rectangle. Normal rectangles cross zero when the
        /// left horizontal angle is larger, so the right one moves up by 2π. The reversed variant
        /// scans from the right corner's horizontal angle to the left corner's: left 1.0 and right
        /// 2.0 become a request from 2.0 to 1.0+2π ≈ 7.283. Vertical angles are kept.
        /// </summary>
        Brimeto.Sally.InstrumentManager.ScanEstimation ScanEstimationRectangular ( IFrame frame, IScanResolution resolution )
        {
            IFrameRectangular boundingFrame = null;
            var frameBounds = frame as IFrameBounds;
            if ( frameBounds != null )
            {
                boundingFrame = frameBounds.BoundingFrame;
            }

            if ( boundingFrame == null )
            {
                throw new Exception ( "The scanner supports only frames providing a bounding rectangular frame." );
            }

            var request = new Brimeto.Sally.InstrumentManager.EstimateScanTimeRectangularFrameAngularResolution_Request
            {
                Resolution = GetScanResolution ( resolution ),
                PointFormat = Brimeto.Sally.InstrumentManager.ScanPointFormat.Cartesian
            };

            bool frameTypeRectLimitedHaReverse = frame.FrameType == FrameType.RectangleLimitedHaReverse;

            double upperLeftCornerHa = boundingFrame.UpperLeftCorner.HorizontalAngle;
            double upperLeftCornerVa = boundingFrame.UpperLeftCorner.VerticalAngle;
            double lowerRightCornerHa = boundingFrame.LowerRightCorner.HorizontalAngle;
            double lowerRightCornerVa = boundingFrame.LowerRightCorner.VerticalAngle;

            if ( !frameTypeRectLimitedHaReverse )
            {
                if ( upperLeftCornerHa > lowerRightCornerHa )
                {
                    lowerRightCornerHa = lowerRightCornerHa + 2.0 * Math.PI;
                }
                request.UpperLeftCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle(upperLeftCornerHa, upperLeftCornerVa);
                request.LowerRightCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle(lowerRightCornerHa, lowerRightCornerVa);
            }
            else
            {
                if ( upperLeftCornerHa < lowerRightCornerHa )
                {
                    upperLeftCornerHa = upperLeftCornerHa + 2.0 * Math.PI;
                }
                request.UpperLeftCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle(lowerRightCornerHa, upperLeftCornerVa);
                request.LowerRightCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle(upperLeftCornerHa, lowerRightCornerVa);
            }

            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.EstimateScanTimeRectangularFrameAngularResolution_Response>(request, out var response);

            return response.Estimation;
        }

        /// <summary>
        /// Copies the vertices into an array in list order and asks for a planar estimate with
        /// Cartesian points.
        /// </summary>
        Brimeto.Sally.InstrumentManager.ScanEstimation ScanEstimationPlanar ( IFramePolygonal frame, IScanResolution resolution )
        {
            var request = new Brimeto.Sally.InstrumentManager.EstimateScanTimePlanarFrameAngularResolution_Request
            {
                Resolution = GetScanResolution ( resolution ),
                PointFormat = Brimeto.Sally.InstrumentManager.ScanPointFormat.Cartesian
            };

            var vertexArray = new Brimeto.Sally.InstrumentManager.SphericalAngle[frame.VertexList.Count()];
            int i = 0;
            foreach (var vertex in frame.VertexList)
            {
                vertexArray[i++] = new Brimeto.Sally.InstrumentManager.SphericalAngle(vertex.HorizontalAngle, vertex.VerticalAngle);
            }
            
            request.Vertices = vertexArray;
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.EstimateScanTimePlanarFrameAngularResolution_Response>(request, out var response);

            return response.Estimation;
        }

        /// <summary>
        /// Same vertex copy as the planar estimate, with the polygonal request.
        /// </summary>
        Brimeto.Sally.InstrumentManager.ScanEstimation ScanEstimationPolygonal ( IFramePolygonal frame, IScanResolution resolution )
        {
            var request = new Brimeto.Sally.InstrumentManager.EstimateScanTimePolygonalFrameAngularResolution_Request
            {
                Resolution = GetScanResolution ( resolution ),
                PointFormat = Brimeto.Sally.InstrumentManager.ScanPointFormat.Cartesian
            };

            var vertexArray = new Brimeto.Sally.InstrumentManager.SphericalAngle[frame.VertexList.Count()];
            int i = 0;
            foreach (var vertex in frame.VertexList)
            {
                vertexArray[i++] = new Brimeto.Sally.InstrumentManager.SphericalAngle(vertex.HorizontalAngle, vertex.VerticalAngle);
            }

            request.Vertices = vertexArray;
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.EstimateScanTimePolygonalFrameAngularResolution_Response>(request, out var response);
            
            return response.Estimation;
        }

        /// <summary>
        /// Records the point format, wraps a zero-crossing frame by adding 2π to the right edge,
        /// and always asks for Cartesian points. Received file numbers are cleared before the start
        /// so checks and recovery begin fresh; the header file name comes from the response.
        /// </summary>
        internal void StartScanRectangular(double haUpperLeft, double vaUpperLeft, double haLowerRight, double vaLowerRight, PointFormatType pointFormat, IScanResolution resolution)
        {
            _scanPointFormatType = pointFormat;

            if (haUpperLeft > haLowerRight)
            {
                haLowerRight += 2 * Math.PI;
            }
            var request = new Brimeto.Sally.InstrumentManager.StartScanRectangularFrameAngularResolution_Request
            {
                UpperLeftCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle(haUpperLeft, vaUpperLeft),
                LowerRightCorner = new Brimeto.Sally.InstrumentManager.SphericalAngle(haLowerRight, vaLowerRight),
                PointFormat = Brimeto.Sally.InstrumentManager.ScanPointFormat.Cartesian,
                Resolution = GetScanResolution(resolution)

            };

            _scanFileNumbers.Clear();

            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.StartScanRectangularFrameAngularResolution_Response>(request, out var response);

            _scanHeaderFileName = (string)response.ScanHeaderFileName;
        }
        

        /// <summary>
        /// Planar scan start: vertices copied in order, Cartesian points, file numbers cleared
        /// before sending, header name kept from the response.
        /// </summary>
        internal void StartScanPlanar ( IEnumerable < HaVaAngles > vertices, PointFormatType pointFormat, IScanResolution resolution )
        {
            _scanPointFormatType = pointFormat;

            var request = new Brimeto.Sally.InstrumentManager.StartScanPlanarFrameAngularResolution_Request();

            var vertexArray = new Brimeto.Sally.InstrumentManager.SphericalAngle[vertices.Count()];
            int i = 0;
            foreach (var vertex in vertices)
            {
                vertexArray[i++] = new Brimeto.Sally.InstrumentManager.SphericalAngle(vertex.HorizontalAngle, vertex.VerticalAngle);
            }

            request.Vertices = vertexArray;
            request.PointFormat = Brimeto.Sally.InstrumentManager.ScanPointFormat.Cartesian;
            request.Resolution = GetScanResolution(resolution);
            
            _scanFileNumbers.Clear();

            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.StartScanPlanarFrameAngularResolution_Response>(request, out var response);

            _scanHeaderFileName = (string)response.ScanHeaderFileName;
        }

        /// <summary>
        /// Polygonal scan start with the same steps as the planar start.
        /// </summary>
        internal void StartScanPolygonal ( IEnumerable < HaVaAngles > vertices, PointFormatType pointFormat, IScanResolution resolution )
        {
            _scanPointFormatType = pointFormat;

            var request = new Brimeto.Sally.InstrumentManager.StartScanPolygonalFrameAngularResolution_Request();

            var vertexArray = new Brimeto.Sally.InstrumentManager.SphericalAngle[vertices.Count()];
            int i = 0;
            foreach (var vertex in vertices)
            {
                vertexArray[i++] = new Brimeto.Sally.InstrumentManager.SphericalAngle(vertex.HorizontalAngle, vertex.VerticalAngle);
            }

            request.Vertices = vertexArray;
            request.PointFormat = Brimeto.Sally.InstrumentManager.ScanPointFormat.Cartesian;
            request.Resolution = GetScanResolution(resolution);

            _scanFileNumbers.Clear();

            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.StartScanPolygonalFrameAngularResolution_Response>(request, out var response);

            _scanHeaderFileName = (string)response.ScanHeaderFileName;
        }

        /// <summary>
        /// Queued scan updates are dropped after the stop request.
        /// </summary>
        internal void StopScan ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.StopScan_Response>(new Brimeto.Sally.InstrumentManager.StopScan_Request(), out var response);
            _scanProcessingQueue.ClearWorkItems ( );
        }

        /// <summary>
        /// Fires completion on the scanner interface with an optional error and the instrument's
        /// completion status.
        /// </summary>
        internal void CompleteScan(SsiException exception, Brimeto.Sally.InstrumentManager.CompletionStatus scanCompletionStatus)
        {
            _sensor.GetInterfaceInternal<SsiScanner>().FireSallnicusScanComplete ( exception, scanCompletionStatus );
        }

        internal void SuspendScan()
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.SuspendScan_Response>(new Brimeto.Sally.InstrumentManager.SuspendScan_Request(), out var response);
        }

        /// <summary>
        /// Resuming returns a new header file name that replaces the previous one, so later
        /// recovery reads the header of the resumed scan.
        /// </summary>
        internal void ResumeScan ( )
        {
            SendRequestToInstrument<Brimeto.Sally.InstrumentManager.ResumeScanV2_Response>(new Brimeto.Sally.InstrumentManager.ResumeScanV2_Request(), out var response);
            _scanHeaderFileName = response.ScanHeaderFileName;
        }

        /// <summary>
        /// Waits while the connection is down (giving up on link loss), then downloads one scan
        /// file, parses its points and fires them. The file number is recorded only after success;
        /// errors are logged and swallowed, so a failed file stays unrecorded and recovery can try
        /// it again.
        /// </summary>
        private void ProcessScanUpdate(SsiScanner scanner, Brimeto.Sally.InstrumentManager.ScanUpdateInfo info)
        {
            if (scanner == null)
            {
                throw new ArgumentNullException("scanner");
            }

            var dummyEvent = new ManualResetEvent(false);
            while (!Connection.IsConnected)
            {
                dummyEvent.WaitOne(1000);
                if (_sensor.ConnectionState == ConnectionState.Linkdown)
                {
                    // We don't want to get stuck if we're offline and the queue is not cleared.
                    return;
                }
            }
            
            try
            {
                using (var stream = new MemoryStream())
                {
                    var binWriter = new BinaryWriter(stream);
                    var helper = new FileTransferDevice(_imDeviceHandler, null);

                    helper.ReadFileFromDevice(FileArea.Scan, info.FileName, binWriter);

                    stream.Position = 0;
                    var scanPointsList = ReadScanFilePoints(stream, _scanPointFormatType);

                    scanner.FireScanDataEvent(scanPointsList, _scanPointFormatType);
                }

                _scanFileNumbers.Add((int) info.FileNr);
            }
            catch (Exception e)
            {
                _sensor.ErrorLog("ReadScanHeader", e, "", "");
            }

            
        }


        /// <summary>
        /// Builds time and point estimates from one update, processes its file, then fires status.
        /// Progress is elapsed over predicted time clamped to 0..1, and 0 when nothing is
        /// predicted: 30000 of 120000 ms gives 0.25. When no points remain, a background task keeps
        /// progress moving until the scanner is idle.
        /// </summary>
        private void ProcessScanUpdate(SsiScanner scanner, Brimeto.Sally.InstrumentManager.ScanUpdate_Event update)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            var sxEstimate = update.Estimation;
            int predictedDurationMs = (int)sxEstimate.PredictedDuration;
            int timeElapsedMs = (int)sxEstimate.TimeElapsed;
            int remainingDurationMs = predictedDurationMs - timeElapsedMs;
            var timeEstimate = new TimeEstimate(TimeSpan.FromMilliseconds(timeElapsedMs), TimeSpan.FromMilliseconds(remainingDurationMs), TimeSpan.FromMilliseconds(predictedDurationMs));

            int predictedPoints = (int)sxEstimate.PredictedNrOfPoints;
            int pointsScanned = (int)sxEstimate.NrOfPointsScanned;
            int remainingPoints = predictedPoints - pointsScanned;
            var estimate = new ScanEstimate(timeEstimate, pointsScanned, remainingPoints, predictedPoints);

            var scanProgress = (sxEstimate.PredictedDuration == 0) ? 0 : ((double)((int)sxEstimate.TimeElapsed) / ((int)sxEstimate.PredictedDuration));
            if (scanProgress < 0.0)
            {
                scanProgress = 0.0;
            }
            if (scanProgress > 1.0)
            {
                scanProgress = 1.0;
            }

            ProcessScanUpdate ( scanner, new Brimeto.Sally.InstrumentManager.ScanUpdateInfo ( update.FileNr, update.FileName ) );

            scanner.FireScanStatusUpdateEvent(estimate, scanProgress);

            if (remainingPoints == 0)
            {
                Task.Run(() => FireProgressUntilFinished(estimate));
            }
        }

        /// <summary>
        /// Every half second, adds the wall-clock time since the start to the last reported elapsed
        /// time and fires a smoothed status. With 100 of 110 s reported, progress is about 0.95
        /// after 5 s and 1.0 after 10 s, which ends the loop; the scanner turning Idle also ends
        /// it.
        /// </summary>
        private void FireProgressUntilFinished(IScanEstimate estimate)
        {
            var start = DateTime.Now;

            var scanner = _sensor.GetInterfaceInternal<SsiScanner>();
            var dummyEvent = new ManualResetEvent(false);
            while (scanner.ScanningState != ScanState.Idle)
            {
                dummyEvent.WaitOne(500);
                
                var elapsedMs = (DateTime.Now - start).TotalMilliseconds;

                double predictedDurationMs = estimate.TimeEstimate.PredictedDuration.TotalMilliseconds;
                double timeElapsedMs = estimate.TimeEstimate.TimeElapsed.TotalMilliseconds + elapsedMs;
                double remainingDurationMs = predictedDurationMs - timeElapsedMs;

                var timeEstimate = new TimeEstimate(TimeSpan.FromMilliseconds(timeElapsedMs), TimeSpan.FromMilliseconds(remainingDurationMs), TimeSpan.FromMilliseconds(predictedDurationMs));
                var smoothEstimate = new ScanEstimate(timeEstimate, estimate.PointsNumberScanned, estimate.PointsNumberRemaining, estimate.PointsNumberPredicted);

                var scanProgress = timeElapsedMs / predictedDurationMs;
                if (scanProgress > 1.0)
                {
                    scanProgress = 1.0;
                }
                if (scanProgress < 0.0)
                {
                    scanProgress = 0.0;
                }

                scanner.FireScanStatusUpdateEvent(smoothEstimate, scanProgress);

                if (scanProgress >= 1.0)
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Reads and parses the scan header file after checking its version tag.
        /// </summary>
        private IEnumerable<Brimeto.Sally.InstrumentManager.ScanUpdateInfo> ReadScanHeader(string version, FileArea area, string fileName)
        {
            var file = new Brimeto.Sally.InstrumentManager.ScanHeaderFile();

            ReadFileFromIm(file, version, area, fileName);
            return file.UpdateInfos;
        }

        /// <summary>
        /// Processes every file listed in the scan header whose number was not yet recorded; always
        /// reports success.
        /// </summary>
        internal bool RecoverFromMissedScanComplete()
        {
            var updateInfos = ReadScanHeader("Xnp_0205", FileArea.Scan, _scanHeaderFileName);

            var ssiScanner = _sensor.GetInterfaceInternal<SsiScanner>();
            foreach (var scanUpdateInfo in updateInfos.Where(scanUpdateInfo => !_scanFileNumbers.Contains((int) scanUpdateInfo.FileNr)))
            {
                ProcessScanUpdate ( ssiScanner, scanUpdateInfo );
            }
            return true;
        }
        /// <summary>
        /// Treats the scan as complete when the highest file number equals the count and the count
        /// equals the expected number, which holds for files numbered 1 to n. Files 1, 2, 3 with 3
        /// expected pass; files 1 and 3 give max 3 and count 2, so recovery is retried up to three
        /// times. No files and none expected also pass.
        /// </summary>
        private void CheckForMissingScanUpdatesAndResolve(int expectedCount)
        {
            var max = _scanFileNumbers.Count == 0 ? 0 : _scanFileNumbers.Max();
            var count = _scanFileNumbers.Count;
            
            if (max == count && count == expectedCount)
            {
                return;
            }
            Func<bool> method = RecoverFromMissedScanComplete;
            _sensor.RetryRecover(3, method);
        }

        #endregion

        #region IM events

        /// <summary>
        /// Only queues the update; file download happens on the scan queue.
        /// </summary>
        void HandleScanUpdate(Brimeto.Sally.InstrumentManager.ScanUpdate_Event scanUpdateEvent)
        {
            _scanProcessingQueue.QueueForWork (scanUpdateEvent );
        }

        /// <summary>
        /// Waits for queued updates before checking for missing files, so files still in the queue
        /// are not counted as missing. A tilt difference status other than Ok is passed with the
        /// completion as a SensorException; the scan completes either way.
        /// </summary>
        void HandleScanComplete ( Brimeto.Sally.InstrumentManager.ScanComplete3_Event scanCompleteEvent )
        {
            // Wait for ProcessingQueue to handle all available updates 
            if ( _scanProcessingQueue.WaitForIdle ( ) )
            {
                CheckForMissingScanUpdatesAndResolve ( (int) scanCompleteEvent.FileCount );
            }

            SsiException exception = null;
            if ( scanCompleteEvent.TiltAnglesDifferenceStatus != Brimeto.Sally.InstrumentManager.TiltAnglesDifferenceStatus.Ok )
            {
                exception = new SensorException ( string.Format ( "Invalid tilt state during scanning. {0}", scanCompleteEvent.TiltAnglesDifferenceStatus ) );
            }
            CompleteScan ( exception, scanCompleteEvent.ScanCompletionStatus );
        }

        void ScanProcessingQueueOnWorkException ( object sender, ProcessingQueueExceptionEventArgs<Brimeto.Sally.InstrumentManager.ScanUpdate_Event> args )
        {
        }

        /// <summary>
        /// Each queued update is processed against the scanner interface looked up when the work
        /// runs.
        /// </summary>
        void ScanProcessingQueueOnDoWork ( object sender, ProcessingQueueEventArgs<Brimeto.Sally.InstrumentManager.ScanUpdate_Event> args )
        {
            var ssiScanner = _sensor.GetInterfaceInternal<SsiScanner>();

            ProcessScanUpdate ( ssiScanner, args.Work );
        }
        
        /// <summary>
        /// Presets map straight to the four angular resolutions. An angular resolution picks the
        /// preset closest to its horizontal interval: 0.0004 rad is 0.0001 from 0.0005 and 0.00015
        /// from 0.00025, so 0.5 mrad is chosen. Ties go to the earlier, coarser entry, and any
        /// other type throws.
        /// </summary>
        static Brimeto.Sally.InstrumentManager.AngularScanResolution GetScanResolution ( IScanResolution resolution )
        {
            var scanResolutionPreset = resolution as IResolutionPreset;
            if (scanResolutionPreset != null)
            {
                switch (scanResolutionPreset.PresetType)
                {
                case PresetType.Low : return Brimeto.Sally.InstrumentManager.AngularScanResolution.Res1Millirad;
                case PresetType.Medium : return Brimeto.Sally.InstrumentManager.AngularScanResolution.Res05Millirad;
                case PresetType.High : return Brimeto.Sally.InstrumentManager.AngularScanResolution.Res025Millirad;
                case PresetType.Highest : return Brimeto.Sally.InstrumentManager.AngularScanResolution.Res0125Millirad;
                }
            }

            var minAngularIncr = resolution as IResolutionAngular;
            if (minAngularIncr != null)
            {
                Brimeto.Sally.InstrumentManager.AngularScanResolution[] validAngularIntervals = {Brimeto.Sally.InstrumentManager.AngularScanResolution.Res1Millirad,
                    Brimeto.Sally.InstrumentManager.AngularScanResolution.Res05Millirad,
                    Brimeto.Sally.InstrumentManager.AngularScanResolution.Res025Millirad,
                    Brimeto.Sally.InstrumentManager.AngularScanResolution.Res0125Millirad};
                double[] presetAngularValues = { 0.001, 0.0005, 0.00025, 0.000125 };

                double minDelta = Double.MaxValue;
                var minIndex = Int32.MaxValue;
                for (var i = 0; i < presetAngularValues.Length; i++)
                {
                    var angularDelta = Math.Abs(minAngularIncr.IntervalInRadian.HorizontalAngle - presetAngularValues[i]);
                    if (angularDelta < minDelta)
                    {
                        minIndex = i;
                        minDelta = angularDelta;
                    }
                }
                return validAngularIntervals[minIndex];
            }

            throw new ArgumentOutOfRangeException("Invalid scan resolution type!");
        }

        /// <summary>
        /// Checks the data file tag, skips a 4-byte id, reads the point count, then reads 13-byte
        /// records (three floats and one luminance byte) until the stream ends. Luminance is kept
        /// only for the luminance format. Disposing the reader also disposes the stream.
        /// </summary>
        static IEnumerable<I3DPoint> ReadScanFilePoints(Stream scanPointStream, PointFormatType scanPointFormatType)
        {
            using (var binReader = new BinaryReader(scanPointStream))
            {
                string tagText = new string(binReader.ReadChars(10));

                if (!tagText.StartsWith("Xnp_0204", StringComparison.OrdinalIgnoreCase))
                {
                    throw new SsiException("Invalid scan data file", 0);
                }

                binReader.ReadUInt32(); // global protocol ID - currently not transferred

                Int32 number = binReader.ReadInt32();
                // Array covariance lets the luminance array be held as a Cartesian3DPoint array;
                // in that case only luminance points are stored into it.
                Cartesian3DPoint[] returnArr = ( scanPointFormatType == PointFormatType.Cartesian3DAndLuminance ) ? ( new Cartesian3DPointAndLuminance[number] ) : ( new Cartesian3DPoint[number] );

                Int32 nPoint = 0;
                while (scanPointStream.Position < scanPointStream.Length)
                {

                    double x = binReader.ReadSingle();
                    double y = binReader.ReadSingle();
                    double z = binReader.ReadSingle();
                    double luminance = binReader.ReadByte();

                    var point = new Cartesian3DPoint((float)x, (float)y, (float)z);

                    returnArr[nPoint++] = ( scanPointFormatType == PointFormatType.Cartesian3DAndLuminance )
                                              ? new Cartesian3DPointAndLuminance(point, (byte)luminance)
                                              : point;
                }

                return returnArr;
            }
        }

        #endregion

        #region SXSeriesInstrument Send Will Operations

        /// <summary>
        /// Every request helper sends through the connection with the instrument-manager client, so
        /// RegisterInstrumentManager must have run.
        /// </summary>
        void SendRequestAndWaitForEvent < TEventData > ( IRequestData requestData, Int32 timeOutMs, out TEventData eventData ) where TEventData : class, IEventData
        {
            Connection.SendRequestAndWaitForEvent ( requestData, _imDeviceHandler, timeOutMs, out eventData );
        }

        void WaitForEvent < TEventData > ( out TEventData eventData ) where TEventData : class, IEventData
        {
            Connection.WaitForEvent ( _imDeviceHandler, out eventData );
        }

        void SendRequestToInstrument ( IRequestData requestData )
        {
            Connection.SendRequest ( requestData, _imDeviceHandler );
        }

        void SendRequestToInstrument < TResponseData > ( IRequestData requestData, out TResponseData responseData ) where TResponseData : class, IResponseData
        {
            Connection.SendRequest ( requestData, _imDeviceHandler, out responseData );
        }

        #endregion

        #region eventHandler

        /// <summary>
        /// UDP camera events take the same path as TCP camera events.
        /// </summary>
        void OnCameraClientFiEventUDP ( object sender, FiHeader headFi, IEventData eventData )
        {
            OnCameraClientFiEvent ( sender, headFi, eventData );
        }

        void OnCameraClientFiEvent ( object sender, FiHeader headFi, IEventData eventData )
        {
        }

        /// <summary>
        /// Ignores every event unless the link is up. Successful events are routed by their exact
        /// runtime type, and completions awaited by SendRequestAndWaitForEvent are only
        /// acknowledged. Error events end a panorama or a scan with the mapped exception, or for
        /// tracking raise a sensor error and try to stop tracking.
        /// </summary>
        void InterpretImClientFiEvent ( FiHeader headFi, IEventData eventData )
        {
            if ( _sensor.ConnectionState != ConnectionState.Linkup )
            {
                return;
            }

            var eventDataType = eventData.GetType();

            if ( headFi.RequestStatus == RequestStatus.OK )
            {
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.MeasureComplete_Event ) )
                {
                    var complete = (Brimeto.Sally.InstrumentManager.MeasureComplete_Event)eventData;
                    HandleMeasurementProgress(true, complete.MeasureData);
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.MeasureUpdate_Event ) )
                {
                    var update = (Brimeto.Sally.InstrumentManager.MeasureUpdate_Event)eventData;
                    HandleMeasurementProgress(false, update.MeasureData);
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.ChangeFaceComplete_Event ) )
                {
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.BubbleTiltUpdate_Event ) )
                {
                    var tiltEvent = (Brimeto.Sally.InstrumentManager.BubbleTiltUpdate_Event)eventData;
                    HandleTiltData(tiltEvent.BubbleTilt);
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.Tracking_Event ) )
                {
                    var tracking = (Brimeto.Sally.InstrumentManager.Tracking_Event) eventData;
                    HandleTrackingData ( tracking.Data );
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.InstrumentStatus_Event ) )
                {
                    var instrumentStatusEvent = (Brimeto.Sally.InstrumentManager.InstrumentStatus_Event)eventData;
                    HandleInstrumentStatusEvent ( instrumentStatusEvent );
                    return;
                }
                // These completions are consumed by the waiting request call, so nothing more is
                // done here.
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.JoystickTurnComplete_Event ) ||
                     eventDataType == typeof ( Brimeto.Sally.InstrumentManager.TurnToComplete_Event ) ||
                     eventDataType == typeof ( Brimeto.Sally.InstrumentManager.TiltCalibrationComplete_Event ) ||
                     eventDataType == typeof ( Brimeto.Sally.InstrumentManager.TrackerCollimationErrorCalcComplete_Event ) ||
                     eventDataType == typeof ( Brimeto.Sally.InstrumentManager.SearchComplete_Event ) )
                {
                    //  delegated:SsiEvent => SendRequestAndWaitForEvent<TEventData, TResponseData>(...)
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.ScanUpdate_Event ) )
                {
                    var scanUpdate = (Brimeto.Sally.InstrumentManager.ScanUpdate_Event)eventData;
                    HandleScanUpdate(scanUpdate);
                    return;
                }
                if ( eventDataType == typeof ( Brimeto.Sally.InstrumentManager.ScanComplete3_Event ) )
                {
                    var scanCompleteEvent = (Brimeto.Sally.InstrumentManager.ScanComplete3_Event)eventData;
                    HandleScanComplete(scanCompleteEvent);
                    return;
                }
                if (eventDataType == typeof(Brimeto.Sally.Panorama.PanoramaUpdate_Event))
                {
                    var panoramaUpdateEvent = (Brimeto.Sally.Panorama.PanoramaUpdate_Event)eventData;
                    System.Diagnostics.Debug.WriteLine(panoramaUpdateEvent.ImageFileName);
                    HandlePanoramaUpdate(panoramaUpdateEvent);
                    return;
                }
                if (eventDataType == typeof(Brimeto.Sally.Panorama.PanoramaComplete_Event))
                {
                    var panoramaCompleteEvent = (Brimeto.Sally.Panorama.PanoramaComplete_Event) eventData;
                    HandlePanoramaComplete(panoramaCompleteEvent);
                    return;
                }
                if (eventDataType == typeof(Brimeto.Sally.CameraUserCalibration.CollimationCalibrationMeasurementComplete_Event))
                {
                    //  delegated:SsiEvent => SendRequestAndWaitForEvent<TEventData, TResponseData>(...)
                    return;
                }
                if (eventDataType == typeof(Brimeto.Sally.CameraUserCalibration.RotationCenterCalibrationMeasurementComplete_Event))
                {
                    //  delegated:SsiEvent => SendRequestAndWaitForEvent<TEventData, TResponseData>(...)
                    return;
                }
                if (eventDataType == typeof(Brimeto.Sally.InstrumentManager.LaserPointerAckFlashComplete_Event))
                {
                    //  event result mechanism, delegated:SsiEvent => SendRequestAndWaitForEvent<TEventData, TResponseData>(...)
                    var laserPointerFlash = (Brimeto.Sally.InstrumentManager.LaserPointerAckFlashComplete_Event) eventData;
                    Debug.WriteLine(laserPointerFlash.EventFiHeader);
                    return;
                }
            }
            else
            {
                Debug.WriteLine("*** error on  fi event , status = " + headFi.RequestStatus);
                // The error is built from the header; when the event itself is an ErrorEvent its
                // error info is used for mapping.
                var error = new ErrorEvent(headFi);
                var errorData = error;
                if (eventDataType == typeof(ErrorEvent))
                {
                    errorData = (ErrorEvent)eventData;
                }

                if (error.EventFiHeader.MessageId == (byte)Brimeto.Sally.Panorama.EventId.PanoramaComplete &&
                    error.EventFiHeader.InterfaceId == (byte)Brimeto.Sally.Sally.InterfaceId.Panorama)
                {
                    // On abort, queued panorama updates are finished before completion is fired
                    // with the mapped error.
                    if (error.EventFiHeader.RequestStatus == RequestStatus.Aborted)
                    {
                        _panoramaProcessingQueue.WaitForIdle();
                        CompletePanorama(_sensor.MapToException(error.EventFiHeader.RequestStatus, errorData.ErrorInfo, Connection.RootCauses));
                    }
                    else
                    {
                        CompletePanorama(_sensor.MapToException(error.EventFiHeader.RequestStatus, errorData.ErrorInfo, Connection.RootCauses));
                    }
                }

                if (error.EventFiHeader.MessageId == (byte)Brimeto.Sally.InstrumentManager.EventId.ScanComplete3 &&
                    error.EventFiHeader.InterfaceId == (byte)Brimeto.Sally.Sally.InterfaceId.InstrumentManager)
                {
                    // A failed scan completion always completes the scan as Stopped.
                    CompleteScan(_sensor.MapToException(error.EventFiHeader.RequestStatus, errorData.ErrorInfo, Connection.RootCauses),
                                                        Brimeto.Sally.InstrumentManager.CompletionStatus.Stopped);
                }

                if (error.EventFiHeader.MessageId == (byte)Brimeto.Sally.InstrumentManager.EventId.Tracking &&
                    error.EventFiHeader.InterfaceId == (byte)Brimeto.Sally.Sally.InterfaceId.InstrumentManager)
                {
                    //  async emergency handling of emergency ,
                    //  don't forget: in parallel servo could command "stop tracking", too
                    Task.Run(() => _sensor.FireSensorError(error));

                    // The stop runs on this event task; a failure is logged and not thrown, so the
                    // event dispatch finishes normally.
                    try
                    {
                        var request = new Brimeto.Sally.InstrumentManager.StopTracking_Request(  );
                        SendRequestToInstrument(request);
                    }
                    catch ( Exception ex )
                    {
                        _sensor.ErrorLog(Logger.GetMethodName(), ex, "Emergency tracking stop failed" );
                    }
                }
            }
        }

        /// <summary>
        /// Each event is handled on its own task, so handlers can run concurrently and are not
        /// guaranteed to finish in arrival order.
        /// </summary>
        void OnImClientFiEvent ( object sender, FiHeader headFi, IEventData eventData )
        {
            //  avoid blocking of underlying message interface
            //  caller => else "OnInterfaceMessage"  => c++ , see GeneratedTotalBaseDriver.cpp
            Task.Run(() => InterpretImClientFiEvent(headFi, eventData));
        }

        #endregion
    }
}
