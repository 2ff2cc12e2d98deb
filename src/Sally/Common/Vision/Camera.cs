/*
 * Runs the cameras of an instrument through an XNP device handler, with an optional second handler
 * used for UDP traffic. Settings, captures, zoom, focus motor and illumination are
 * request/response calls that log failures through the sensor and hand the status back. Live video
 * works as a pipeline: the handlers' event callbacks queue frame events, a long-running worker
 * drains the queue, reassembles fragments and raises VideoEvent, and then requests the next frame
 * (TCP) or sends a feedback event (UDP). Caller and worker threads share this state through plain
 * fields and wait handles. Pausing for a capture or zoom either blocks frame requests (TCP) or
 * stops and restarts the whole stream (UDP).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Sally.ServoFocus;
using Brimeto.Ssi.Driver.SXSeries;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Common.HelpClasses;
using Brimeto.Xnp.Wrapper;
using FocusMode = Brimeto.Sally.ServoFocus.FocusMode;

namespace Brimeto.Sally.Common.Vision
{
    /// <summary>
    /// Owns one video worker thread and the subscriptions to both handlers' FiEvent; disposal only
    /// stops the worker thread.
    /// </summary>
    internal class Camera : IDisposable
    {
        #region Fields

        /// <summary>
        /// Multiplier that turns a request's DefaultTimeOut into the wait passed to
        /// SendRequestAndWaitForFiEvent in FocusAbs and StepperMoveToPos.
        /// </summary>
        protected const int DefaultTimeout = 1000; // [ms]
        private readonly IXnpDeviceHandler _deviceHandler;

        /// <summary>
        /// May be null. Frame requests then go through _deviceHandler, and UDP feedback events are
        /// never sent.
        /// </summary>
        private readonly IXnpDeviceHandler _UDPHandler;

        /// <summary>
        /// Carries frame events from the handlers' event callbacks to the worker thread; both
        /// threads call Enqueue, Dequeue and Count on it.
        /// </summary>
        private readonly SynchronizedQueue _syncedQ;
        /// <summary>
        /// Auto-reset, so several Set calls made before the worker wakes count as one wake-up; this
        /// is why the worker drains the whole queue each time.
        /// </summary>
        private AutoResetEvent _areNewVideoFrame = new AutoResetEvent(false);

        /// <summary>
        /// Signalled by the worker as its last step; StopVideoThread waits on it.
        /// </summary>
        private AutoResetEvent _areVideoThreadTerminated = new AutoResetEvent(false);
        /// <summary>
        /// Number of the last frame or fragment handled; RequestNextFrame uses it to decide when to
        /// ask for an intra frame.
        /// </summary>
        private TU32 _currentVideoFrameNumber = 0;
        /// <summary>
        /// Post-incremented for every frame request, so each IssueVideoFrame3_Event gets its own
        /// id.
        /// </summary>
        private int _issueFrameIdCounter;
        /// <summary>
        /// Quality sent with every frame request and feedback event; it changes only through
        /// SetVideoQuality.
        /// </summary>
        private int _lastVideoQuality = 50;
        /// <summary>
        /// Starts set. In TCP mode PauseVideo resets it, so RequestNextFrame blocks until
        /// ResumeVideo sets it again.
        /// </summary>
        private ManualResetEvent _mreRequestNewVideoFrame = new ManualResetEvent(true);

        /// <summary>
        /// Reset to IllegalCameraId by a successful StopVideo; the UDP monitor and the worker's
        /// timeout path use it as the camera for their requests.
        /// </summary>
        private CameraId _activeVideoCamera;
        private Task _videoThread = null;
        /// <summary>
        /// The worker sets it when it starts and StopVideoThread clears it; the event handlers drop
        /// frame events while it is false.
        /// </summary>
        private bool _videoThreadRunning = false;
        /// <summary>
        /// This field and _zoomStep are recorded by StartVideo (and _zoomStep also by Zoom);
        /// SupportsLaserPointer reads them, and so does ResumeVideo when it restarts a UDP stream.
        /// </summary>
        private bool _useLaserCamera = false;
        private int _zoomStep;

        /// <summary>
        /// Loop flag for the flashing task: clearing it ends the loop after the current cycle.
        /// </summary>
        private bool _isFlashing = false;
        private Task _flashThread = null;

        /// <summary>
        /// Checked by the timer callback and by ResetUDPMonitor, so a callback that fires after
        /// StopUDPMonitor does nothing.
        /// </summary>
        private bool _UDPMonitorActive = false;
        private System.Threading.Timer _UDPTimer;
        private bool _useUDP = false;
        /// <summary>
        /// Buffer for the frame being reassembled; it stays null until the first fragment numbered
        /// 1 arrives.
        /// </summary>
        private MemoryStream _frame = null;

        /// <summary>
        /// Every frame number divisible by this value triggers an intra frame request, e.g. 30, 60,
        /// 90.
        /// </summary>
        protected int _intraFrameRatio = 30;
        /// <summary>
        /// When true, every request asks for an intra frame; HandleVideoFrame clears it after the
        /// next non-empty frame.
        /// </summary>
        private bool _intraFramesOnly = false;
        /// <summary>
        /// 0 means no frame has been seen yet, which turns off the sequence check for the first
        /// frame.
        /// </summary>
        private int _lastFrameNumber = 0;
        /// <summary>
        /// TickCount at which the last frame or fragment was handled; it is sent back in UDP
        /// feedback events.
        /// </summary>
        private int _lastFrameTimestamp = 0;
        /// <summary>
        /// Camera to restart after a UDP pause, kept here because StopVideo resets
        /// _activeVideoCamera.
        /// </summary>
        private CameraId _pausedCamera;

        private readonly SXSeriesSensor _sensor;

        #endregion

        #region Constructor / Destructor

        public Camera(IXnpDeviceHandler deviceHandler, IXnpDeviceHandler udpHandler, SXSeriesSensor sensor)
        {
            _deviceHandler = deviceHandler;
            _UDPHandler = udpHandler;
            _syncedQ = new SynchronizedQueue(new Queue());

            // Subscribed for the object's lifetime; frame events are ignored until the worker
            // thread is running.
            _deviceHandler.FiEvent += DeviceHandlerOnCameraEvent;

            // A missing UDP handler is accepted; all traffic then goes through _deviceHandler.
            if (_UDPHandler != null)
            {
                _UDPHandler.FiEvent += DeviceHandlerOnCameraEventUDP;
            }

            _sensor = sensor;

            IsVideoRunning = false;
        }

        /// <summary>
        /// Dispose(false) returns at once, so the finalizer does no work; only an explicit Dispose
        /// stops the worker.
        /// </summary>
        ~Camera()
        {
            Dispose(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raised on the worker thread for streamed frames, and on the StartVideo caller's thread
        /// for the first frame, so handlers must cope with either thread.
        /// </summary>
        internal event VideoEventHandler VideoEvent;

        /// <summary>
        /// Set only at the end of a successful StartVideo and cleared at the start of StopVideo.
        /// </summary>
        internal bool IsVideoRunning { get; private set; }

        #endregion

        #region General Properties Methods

        /// <summary>
        ///     Gets the XNP firmware default zoom FOV information (to be used to calibrate the system)
        /// </summary>
        /// <param name="id">Camera Id to check</param>
        /// <returns>A dictionary fo zoom levels and their FOV</returns>
        internal Dictionary<int, ZoomStep> ZoomDefaults(CameraId id)
        {
            // Fixed tables with keys starting at 1. The ZoomStep constructor derives each
            // magnification as maxFOV / fov, e.g. overview step 2 gives 57.56 / 28.78 = 2.0 and
            // tele step 6 gives 2.61 / .16 ≈ 16.3.
            Dictionary<int, ZoomStep> zoomSteps = new Dictionary<int, ZoomStep>();

            switch (id)
            {
                case CameraId.OverviewCamera:
                    zoomSteps.Add(1, new ZoomStep(1, 57.56, 57.56));
                    zoomSteps.Add(2, new ZoomStep(2, 28.78, 57.56));
                    zoomSteps.Add(3, new ZoomStep(3, 19.19, 57.56));
                    zoomSteps.Add(4, new ZoomStep(4, 14.21, 57.56));
                    zoomSteps.Add(5, new ZoomStep(5, 7.11, 57.56));
                    zoomSteps.Add(6, new ZoomStep(6, 3.55, 57.56));
                    break;

                case CameraId.MeasureCamera:
                    zoomSteps.Add(1, new ZoomStep(1, 12.69, 12.69));
                    zoomSteps.Add(2, new ZoomStep(2, 6.35, 12.69));
                    zoomSteps.Add(3, new ZoomStep(3, 4.23, 12.69));
                    zoomSteps.Add(4, new ZoomStep(4, 3.13, 12.69));
                    zoomSteps.Add(5, new ZoomStep(5, 1.57, 12.69));
                    zoomSteps.Add(6, new ZoomStep(6, .78, 12.69));
                    break;

                case CameraId.TeleCamera:
                    zoomSteps.Add(1, new ZoomStep(1, 2.61, 2.61));
                    zoomSteps.Add(2, new ZoomStep(2, 1.31, 2.61));
                    zoomSteps.Add(3, new ZoomStep(3, .87, 2.61));
                    zoomSteps.Add(4, new ZoomStep(4, .65, 2.61));
                    zoomSteps.Add(5, new ZoomStep(5, .32, 2.61));
                    zoomSteps.Add(6, new ZoomStep(6, .16, 2.61));
                    break;
                // Single entry under key 1 but with zoom level 4, which is the only level
                // ReadCameraZoomProperties keeps for the plummet camera; 1 / 1 gives magnification
                // 1.
                case CameraId.PlummetCamera:
                    zoomSteps.Add(1, new ZoomStep(4, 1, 1));
                    break;
                case CameraId.BundleCam:
                    zoomSteps.Add(1, new ZoomStep(1, 57.56, 57.56));
                    zoomSteps.Add(2, new ZoomStep(2, 19.19, 57.56));
                    zoomSteps.Add(3, new ZoomStep(3, 12.69, 57.56));
                    zoomSteps.Add(4, new ZoomStep(4, 4.23, 57.56));
                    zoomSteps.Add(5, new ZoomStep(5, 1.31, 57.56));
                    zoomSteps.Add(6, new ZoomStep(6, .65, 57.56));
                    zoomSteps.Add(7, new ZoomStep(7, .32, 57.56));
                    zoomSteps.Add(8, new ZoomStep(8, .16, 57.56));
                    break;
                default:
                    // Any other id, IllegalCameraId included, throws; the exception names
                    // "cameraId" rather than "id".
                    throw new ArgumentOutOfRangeException("cameraId");
            }
            return zoomSteps;
        }

        /// <summary>
        ///     Sets the maximum fragment size the XNP uses to send video frames fragmented over the network
        /// </summary>
        /// <param name="size">Size of the fragment in bytes</param>
        internal IRequestInfo SetMaxFragmentSize(ushort size)
        {
            // The ushort is widened into TU32 for the request. The status is logged on failure and
            // returned in both cases; nothing in this class keeps the size.
            TU32 fragmentSize = size;
            SetMaxVideoFragmentSize_Response rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new SetMaxVideoFragmentSize_Request(fragmentSize), out rsp);

            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"SetFragmentSize_Request in Camera.SetFragmentSize failed: {stat}");
            }
            return stat;
        }

        /// <summary>
        ///     Getting the Intrinsic camera properties
        /// </summary>
        /// <param name="id">Camera ID to check</param>
        /// <param name="intrinsicCamProperties">The Intrinsic properties of the camera</param>
        internal IRequestInfo ReadCameraIntrinsic(CameraId id, out IntrinsicCamProperties intrinsicCamProperties)
        {
            GetIntrinsicCameraProperties_Response rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new GetIntrinsicCameraProperties_Request(id), out rsp);

            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"GetIntrinsicCameraProperties_Request in Camera.ReadCameraIntrinsic failed: {stat}");
                // On failure the out value is null, so callers must check the status before using
                // it.
                intrinsicCamProperties = null;
               return stat;
            }

            intrinsicCamProperties = rsp.IntrinsicCamProperties;
            return stat;
        }

        /// <summary>
        ///     Checks that the given value is valid for the settings for the CameraZoomLevelProperties. Based on if the
        ///     laser camera is used, and the value given from CameraZoomLevelProperties.BundleMode
        /// </summary>
        /// <param name="mode">BundleMode from CameraZoomLevelProperties</param>
        /// <param name="useLaser">IF the laser camera is used</param>
        /// <returns></returns>
        private bool IsValidStep(BundleMode mode, bool useLaser)
        {
            // Laser reads accept LaserOn and Both. Otherwise LaserOff, Both and Invalid are
            // accepted, so a level whose bundle mode is Invalid counts as a non-laser level.
            if (useLaser)
                return mode == BundleMode.LaserOn || mode == BundleMode.Both;
            return mode == BundleMode.LaserOff || mode == BundleMode.Both || mode == BundleMode.Invalid;
        }

        /// <summary>
        ///     Getting the zoom properties of the requested camera
        /// </summary>
        /// <param name="id">Camera ID to check</param>
        /// <param name="useLaser">If the read must be for the laser camera or not</param>
        /// <returns>Dictionary of the zoom settings.</returns>
        internal Dictionary<int, ZoomStep> ReadCameraZoomProperties(CameraId id, bool useLaser)
        {
            GetZoomProperties_Response rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new GetZoomProperties_Request(id), out rsp);

            if (stat.IsOk == false)
            {
                // ErrorInfo can be null, in which case the bare Status is logged instead.
                if(stat.ErrorInfo != null)
                    _sensor.ErrorLog(Logger.GetMethodName(), $"GetZoomProperties_Request in Camera.ReadCameraZoomProperties failed: {stat.ErrorInfo.ErrorString}");
                else
                    _sensor.ErrorLog(Logger.GetMethodName(), $"GetZoomProperties_Request in Camera.ReadCameraZoomProperties failed: {stat.Status}");
                
                // Failure returns an empty dictionary rather than null, so a caller cannot tell it
                // apart from a camera with no accepted levels.
                return new Dictionary<int, ZoomStep>();
            }

            // Keys are renumbered 1, 2, 3… in response order over the accepted levels only, so a
            // key can differ from ZoomStep.Zoom. For example, if device level 2 is laser-only,
            // device levels 1 and 3 become keys 1 and 2.
            int zoomCounter = 0;
            var zoomSteps = new Dictionary<int, ZoomStep>();
            // Largest horizontal FOV among the accepted levels; that widest step ends up with
            // magnification 1.
            double maxFoV = 0;

            // select the correct zoom levels to return
            foreach (CameraZoomLevelProperties zoomLevel in rsp.CameraZoomProperties.CameraZoomLevelProperties)
            {
                switch (id)
                {
                    case CameraId.PlummetCamera:
                        // Only zoom level 4 counts for the plummet camera, and always with the
                        // non-laser rule.
                        if (zoomLevel.ZoomLevel == 4 && IsValidStep(zoomLevel.BundleMode, false))
                        {
                            zoomCounter += 1;
                            zoomSteps.Add(zoomCounter, new ZoomStep(zoomLevel));
                            if (maxFoV < zoomLevel.HorizontalFov)
                                maxFoV = zoomLevel.HorizontalFov;
                        }
                        break;
                    case CameraId.BundleCam:
                        // Only the bundle camera chooses its filter from useLaser; every other
                        // camera ignores it.
                        if (useLaser == false)
                        {
                            if (IsValidStep(zoomLevel.BundleMode, false))
                            {
                                zoomCounter += 1;
                                zoomSteps.Add(zoomCounter, new ZoomStep(zoomLevel));
                                if (maxFoV < zoomLevel.HorizontalFov)
                                    maxFoV = zoomLevel.HorizontalFov;
                            }
                        }
                        else
                        {
                            if (IsValidStep(zoomLevel.BundleMode, true))
                            {
                                zoomCounter += 1;
                                zoomSteps.Add(zoomCounter, new ZoomStep(zoomLevel));
                                if (maxFoV < zoomLevel.HorizontalFov)
                                    maxFoV = zoomLevel.HorizontalFov;
                            }
                        }
                        break;
                    // Every other camera uses the non-laser rule over all of its levels.
                    default:
                        if (IsValidStep(zoomLevel.BundleMode, false))
                        {
                            zoomCounter += 1;
                            zoomSteps.Add(zoomCounter, new ZoomStep(zoomLevel));
                            if (maxFoV < zoomLevel.HorizontalFov)
                                maxFoV = zoomLevel.HorizontalFov;
                        }
                        break;
                }
            }
            // set the magnification
            foreach (var zoomStep in zoomSteps)
            {
                // The properties-based ZoomStep constructor leaves Magnification at 0, so it is
                // filled in here once maxFoV is known. For example, FOVs of 12.69 and 6.35 give
                // 1.0 and about 2.0; a level that reports FOV 0 gives infinity.
                zoomStep.Value.Magnification = maxFoV / zoomStep.Value.FOV;
            }

            return zoomSteps;
        }

        /// <summary>
        ///     Returns whether the active video camera can project the laser pointer during video.
        /// </summary>
        /// <returns>Whether the laser pointer can be projected or not</returns>
        internal bool SupportsLaserPointer()
        {
            // Without running video, nothing restricts the pointer.
            if (!IsVideoRunning)
            {
                return true;
            }
            if (_activeVideoCamera == CameraId.TeleCamera)
            {
                return false;
            }
            // The tele camera never allows it. The bundle camera on non-laser optics allows it
            // only below zoom step 5: step 4 gives true, step 5 gives false. Every other camera
            // gives true.
            return _activeVideoCamera != CameraId.BundleCam || _useLaserCamera || _zoomStep < 5;
        }

        #endregion

        #region Live video actions

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     Gets a high resolution snapshot image from the desired camera.
        /// </summary>
        /// <param name="param">The capture parameter information</param>
        /// <param name="videoParameters">The live video's settings, restored after the capture</param>
        /// <param name="imageProperties">information on the image properties</param>
        /// <param name="fileName">The filename</param>
        /// <param name="stream">Stream to store the image in</param>
        internal IRequestInfo CaptureImage(ImageCaptureParameter param, ImageCaptureParameter videoParameters, out ImgProperties2 imageProperties, out string fileName, ref BinaryWriter stream)
        {
            // The exposure settings from the capture are thrown away by this overload.
            CameraS.ExposureSettings exposureSettings;

            return CaptureImage(param, videoParameters, out imageProperties, out exposureSettings, out fileName, ref stream);
        }

        /// <summary>
        ///     Gets a high resolution snapshot image from the desired camera.
        /// </summary>
        /// <param name="param">The capture parameter information</param>
        /// <param name="videoParameters">The live video's settings, restored after the capture</param>
        /// <param name="imageProperties">information on the image properties</param>
        /// <param name="fileName">The filename</param>
        /// <param name="exposureSettings">The current exposure settings</param>
        /// <param name="stream">Stream to store the image in</param>
        private IRequestInfo CaptureImage(ImageCaptureParameter param, ImageCaptureParameter videoParameters, out ImgProperties2 imageProperties, out CameraS.ExposureSettings exposureSettings, out string fileName, ref BinaryWriter stream)
        {
            // apply the desired parameters for this step
            ApplyParameters(param.Id, param.Brightness, param.Sharpness, param.WhiteBalanceType);

            // The capture parameters were applied just above, before the pause, so an out-of-range
            // brightness or sharpness throws before the stream is touched. The flag records
            // whether the stream has to be resumed afterwards.
            bool videoIsRunning = false;

            // pause the live video
            if (IsVideoRunning)
            {
                // In UDP mode this stops the device stream and the worker; in TCP mode only new
                // frame requests are held back.
                PauseVideo();
               videoIsRunning = true;
            }
            
            IResponseData rsp;
            IRequestInfo stat;
            // Auto path: the device chooses the exposure and reports it back together with the
            // image.
            if (param.AutoExposure)
            {
             stat=   _deviceHandler.SendRequest(new CaptureImageAuto2_Request(param.Id), out rsp);
                if (stat.IsOk)
                {
                    var responseData = (CaptureImageAuto2_Response)rsp;
                    fileName = responseData.ImageFileName;
                    imageProperties = responseData.ImgProperties;
                    exposureSettings = responseData.ExposureSettings;

                    // The capture response only names the file on the device. FetchImage downloads
                    // it into stream, and its status replaces the capture status.
                    stat = FetchImage(responseData.FileArea, fileName, ref stream);
                }
                else
                {
                    // On failure all out values are null.
                    _sensor.ErrorLog(Logger.GetMethodName(), $"CaptureImageAuto2_Request in Camera.CaptureImage failed: {stat}");
                    fileName = null;
                    imageProperties = null;
                    exposureSettings = null;
                }
            }
            else
            {
                // Manual path: exposure, gain and white balance come from the caller.
                var request = new CaptureImageManual2_Request();
                request.CameraId = param.Id;
                request.Exposure = param.Exposure;
                request.Gain = param.Gain;
                request.WhiteBalance = param.WhiteBalance;
                stat =
                    _deviceHandler.SendRequest(
                        request, out rsp);
                // Built from the request values, so the caller gets back what was asked for; the
                // failure branch below sets it to null again.
                exposureSettings = new CameraS.ExposureSettings(request.Exposure, request.Gain, request.WhiteBalance);
                if (stat.IsOk)
                {
                    var responseData = (CaptureImageManual2_Response)rsp;
                    fileName = responseData.ImageFileName;
                    imageProperties = responseData.ImgProperties;

                    stat = FetchImage(responseData.FileArea, fileName, ref stream);
                }
                else
                {
                    _sensor.ErrorLog(Logger.GetMethodName(), $"CaptureImageManual2_Request in Camera.CaptureImage failed: {stat}");
                    fileName = null;
                    imageProperties = null;
                    exposureSettings = null;
                }
            }

            // restore the parameters used for the live video
            ApplyParameters(param.Id, videoParameters.Brightness, videoParameters.Sharpness, videoParameters.WhiteBalanceType);

            // resume the live video
            if (videoIsRunning)
            {
                // The live video's settings have already been restored to param.Id just above. In
                // UDP mode resuming is a full StartVideo, whose first frame arrives with its
                // response.
                ResumeVideo();
            }

            // Holds the capture status or the download status; the results of the parameter
            // changes are not part of it.
            return stat;
        }

        /// <summary>
        ///     Applies the input brightness, sharpness and white balance to the input camera
        /// </summary>
        /// <param name="id">The camera Id to change the parameters for</param>
        /// <param name="brightness">The brightness value</param>
        /// <param name="sharpness">The sharpness value</param>
        /// <param name="wb">The White Balance type</param>
        private void ApplyParameters(CameraId id, TS16 brightness, TU16 sharpness, WhiteBalanceType wb)
        {
            // change the brightness, sharpness and white balance settings
            ChangeVideoBrightness(id, brightness);

            // Each change is a separate request. Failures are only logged, while the range checks
            // in the brightness and sharpness methods throw.
            ChangeVideoSharpness(id, sharpness);

            ChangeVideoWhiteBalance(id, wb);
        }

        /// <summary>
        ///     Start live video for the given camera
        /// </summary>
        /// <param name="id">Id of the camera to stream</param>
        /// <param name="zoomStep">Zoom step of the camera</param>
        /// <param name="useLaserCamera">Flag if the laser camera is used or not</param>
        /// <param name="useUDP">Use UDP to sent the frames</param>
        internal IRequestInfo StartVideo(CameraId id, int zoomStep, bool useLaserCamera, bool useUDP)
        {
            // Stored first because the worker and HandleVideoFrameData read it for every frame.
            _useUDP = useUDP;
            _lastFrameTimestamp = 0;  // so that next frame time stamp later than this one, will surely pass
            // Start the worker thread
            StartVideoThread();

            // The worker was started just before this request, so frame events that follow the
            // response have a consumer.
            IResponseData rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new StartVideo2_Request(id, zoomStep), out rsp);

            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"StartVideo_Request in Camera.StartVideo failed: {stat}");
                // On failure the fields below keep their previous values and IsVideoRunning is not
                // set.
                return stat;
            }

            // The response carries the first frame in its header. It is delivered straight to
            // VideoEvent on this thread with NotMoving status and default exposure settings.
            var videoRsp = rsp as StartVideo2_Response;

            HandleVideoFrame(videoRsp.Header.Data, id, videoRsp.ImgProperties, MovementStatus.NotMoving, new CameraS.ExposureSettings());

            // In UDP mode frames are driven by feedback events, and the monitor resends one
            // whenever 500 ms pass without a fragment. In TCP mode two requests are kept
            // outstanding, one forced intra and one more for double buffering, and each completed
            // frame requests one replacement.
            if (_useUDP)
            {
                SendUDPVideoFeedbackEvent(id);
                StartUDPMonitor();
            }
            else
            {
                // Request another frame for interleaving
                RequestNextFrame(id, true);

                // And again for double buffering
                RequestNextFrame(id);
            }

            // Recorded only after success; ResumeVideo and SupportsLaserPointer depend on these
            // values.
            _activeVideoCamera = id;
            _useLaserCamera = useLaserCamera;
            _zoomStep = zoomStep;
            IsVideoRunning = true;

            return stat;
        }

        /// <summary>
        ///     Stop live video for the given camera
        /// </summary>
        /// <param name="id">Id of the camera to stop</param>
        internal IRequestInfo StopVideo(CameraId id)
        {
            // If video is not running, Ok is returned without contacting the device, so a second
            // call sends nothing.
            if (IsVideoRunning == false)
            {
                return new RequestInfo(RequestStatus.Ok);
            }
            // Cleared before the request so the worker's timeout path stops re-requesting frames.
            IsVideoRunning = false;

            if (_useUDP)
            {
                StopUDPMonitor();
            }

            IResponseData rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new StopVideo_Request(id), out rsp);

            if (stat.IsOk == false)
            {
                // On failure the worker thread and the active camera are left as they were.
                return stat;
            }

            // Blocks until the worker thread has exited.
            StopVideoThread();
            _activeVideoCamera = CameraId.IllegalCameraId;

            return stat;
        }

        internal void StartUDPMonitor()
        {
            _UDPMonitorActive = true;
            // Created disarmed (infinite due time) and then armed by ResetUDPMonitor. Every
            // StartVideo in UDP mode creates a new timer.
            _UDPTimer = new Timer(UDPMonitor, null, Timeout.Infinite, Timeout.Infinite);
            ResetUDPMonitor();
        }

        private void UDPMonitor(object state)
        {
            if (_UDPMonitorActive)
            {
                // Runs only after 500 ms without a fragment. It resends feedback for the active
                // camera and re-arms, so it repeats every 500 ms until frames return or the
                // monitor stops.
                SendUDPVideoFeedbackEvent(_activeVideoCamera);
                ResetUDPMonitor();
            }
        }

        internal void ResetUDPMonitor()
        {
            if (_UDPMonitorActive)
            {
                // One-shot 500 ms timer. Every call moves the expiry back, which is why each
                // received fragment calls this.
                _UDPTimer.Change(500, Timeout.Infinite);
            }
        }

        internal void StopUDPMonitor()
        {
            _UDPMonitorActive = false;
            // The null-conditional covers a stop when no timer was ever created.
            _UDPTimer?.Dispose();
        }

        /// <summary>
        ///     Changes focus mode
        /// </summary>
        /// <param name="mode">The focus mode to change to</param>
        internal IRequestInfo SetFocusMode(FocusMode mode)
        {
            SetFocusMode_Response rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new SetFocusMode_Request(mode), out rsp);

            // Failures are returned without being logged.
            return stat;
        }

        /// <summary>
        ///     This function defines the auto exposure window to evaluate the image quality.
        ///     It affects if spot exposure is enabled, it also effects the white balance function.
        /// </summary>
        /// <param name="id">The camera id to set the window for.</param>
        /// <param name="percentOfWindow">The size of the window in percent of the whole window.</param>
        /// <param name="normalizedColumnCenter">The position of the window in x pixel of the whole image. [0 -> 1] </param>
        /// <param name="normalizedRowCenter">The position of the window in y pixel of the whole image. [0 -> 1] </param>
        internal IRequestInfo SetAutoExposureWindow(CameraId id, double percentOfWindow, double normalizedColumnCenter, double normalizedRowCenter)
        {
            // The request constructor takes column centre, row centre and then window percentage,
            // which is a different order from this method's parameters.
            var request = new SetSpotExposure_Request(id, normalizedColumnCenter, normalizedRowCenter, percentOfWindow);
            IResponseData rsp;
            return _deviceHandler.SendRequest(request, out rsp);
        }

        internal void SetTargetIllumination(IlluminationState state, bool isLabFlash = false, int frequency = 1)
        {
            // A running flash task is stopped and waited for first, so two flash loops never
            // overlap and the new state is not overwritten by a pending Off request from the old
            // loop.
            if (_isFlashing)
            {
                _isFlashing = false;
                _flashThread.Wait();
            }

            // The device request is sent unless both isLabFlash is set and the state is Flashing.
            // So (true, Flashing) starts the local loop, while (false, Flashing) and (true, On) go
            // straight to the device.
            if (isLabFlash == false || (isLabFlash && state == IlluminationState.Flashing) == false)
            {
                IRequestInfo stat =
                    _deviceHandler.SendRequest(new SetTargetIllumination_Request(state),
                                               out IResponseData rsp);
                if (stat.IsOk == false)
                {
                    _sensor.ErrorLog(Logger.GetMethodName(), $"SetTargetIllumination_Request: {stat}");
                }
            }
            else
            {
                if (frequency == 0)
                {
                    // Prevents a division by zero in the flash period of 500 / frequency.
                    frequency = 1;
                }
                // Kept in a field so the next call can wait for it to end.
                _flashThread = new Task(() =>
                {
                    FlashTargetIlluminationLED(frequency);
                });
                _flashThread.Start();
            }
        }

        internal IRequestInfo Zoom(CameraId id, int zoomStep)
        {
            // Pausing keeps frame requests, or the whole UDP stream, out of the way while the zoom
            // changes.
            PauseVideo();

            IResponseData rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new ZoomVideo_Request(zoomStep, id), out rsp);
            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"ZoomVideo_Request in Camera.Zoom failed: {stat}");
            }
            // Recorded even when the request failed, and before ResumeVideo, so a UDP restart uses
            // the new step.
            _zoomStep = zoomStep;

            ResumeVideo();
            return stat;
        }

        /// <summary>
        ///     Changes the brightness setting of the video image
        /// </summary>
        /// <param name="id">Camera Id</param>
        /// <param name="brightness">The brightness [-10->10]</param>
        internal IRequestInfo ChangeVideoBrightness(CameraId id, TS16 brightness)
        {
            // Throws before any request is sent; the valid range is -10 to 10 inclusive.
            if (brightness < -10 || brightness > 10)
            {
                throw new ArgumentOutOfRangeException("brightness", "Brightness must be between -10 and 10");
            }
            IResponseData rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new ChangeVideoBrightness_Request(id, brightness), out rsp);
            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"ChangeVideoBrightness_Request in Camera.ChangeVideoBrightness failed: {stat}");
            }

            return stat;
        }

        /// <summary>
        ///     Changes the sharpness setting of the video image
        /// </summary>
        /// <param name="id">Camera Id</param>
        /// <param name="sharpness">The sharpness [0->5]</param>
        internal IRequestInfo ChangeVideoSharpness(CameraId id, TU16 sharpness)
        {
            // Valid range is 0 to 5 inclusive; anything outside throws before a request is sent.
            if (sharpness < 0 || sharpness > 5)
            {
                throw new ArgumentOutOfRangeException("sharpness", "Sharpness must be between 0 and 5");
            }
            IResponseData rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new ChangeVideoSharpness_Request(id, sharpness), out rsp);
            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"ChangeVideoSharpness_Request in Camera.ChangeVideoSharpness failed: {stat}");
            }

            return stat;
        }

        /// <summary>
        ///     Changes the white balance setting of the video image
        /// </summary>
        /// <param name="id">Camera Id</param>
        /// <param name="whiteBalanceType">The type to use</param>
        internal IRequestInfo ChangeVideoWhiteBalance(CameraId id, WhiteBalanceType whiteBalanceType)
        {
            // No range check here; whatever enum value is passed is sent to the device.
            IResponseData rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new ChangeVideoWhiteBalance_Request(id, whiteBalanceType), out rsp);
            if (stat.IsOk == false)
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"ChangeVideoWhiteBalance_Request in Camera.ChangeVideoWhiteBalance failed: {stat}");
            }

            return stat;
        }

        /// <summary>
        ///     Requests an autofocus using the given focus distance
        /// </summary>
        /// <param name="focusDistance">The distance for the auto focus</param>
        internal IRequestInfo FocusAbs(TD64 focusDistance)
        {
            var request = new FocusAbs_Request(focusDistance);

            FocusAbs_Response rspData;
            FocusAbsComplete_Event eventData;
            IRequestInfo stat =
                _deviceHandler.SendRequestAndWaitForFiEvent(request, (ushort)request.DefaultTimeOut * DefaultTimeout, out rspData, out eventData);
            if (stat.IsOk) // Check if execution successfull
            {
                // Success needs both a good transport status and a true Result in the completion
                // event. A false Result becomes a plain Error status without a log entry.
                if((bool)eventData.Result == false)
                {
                    stat = new RequestInfo(RequestStatus.Error);
                }
            }
            else {
                _sensor.ErrorLog(Logger.GetMethodName(), $"FocusAbs_Request in Camera.FocusAbs failed: {stat}");
            }
            return stat;
        }

        /// <summary>
        ///     Requests a move to a given position
        /// </summary>
        /// <param name="position">The position to move to</param>
        internal IRequestInfo StepperMoveToPos(TU16 position)
        {
            var request = new StepperMoveToPos_Request(position);
            StepperMoveToPos_Response rspData;
            StepperMoveComplete2_Event eventData;
            IRequestInfo stat =
                _deviceHandler.SendRequestAndWaitForFiEvent(request, (ushort)request.DefaultTimeOut * DefaultTimeout, out rspData, out eventData);
            if (stat.IsOk)
            {
                if ((bool)eventData.Result == false)
                {
                    stat = new RequestInfo(RequestStatus.Error);
                }
            }
            else
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"StepperMoveToPos_Request in Camera.StepperMoveToPos failed: {stat}");
            }
            return stat;
        }

        internal IRequestInfo GetCurrentStepperPosition(out int position)
        {
            // Position is 0 on failure, so only the status distinguishes that from a real position
            // 0.
            position = 0;
            GetMotorPosition_Response rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new GetMotorPosition_Request(), out rsp);
            if (stat.IsOk)
            {
                position = rsp.MotorPosition;
            }
            else
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"GetMotorPosition_Request in Camera.GetCurrentStepperPosition failed: {stat}");
                }

            return stat;
        }

        internal IRequestInfo GetStepperLimits(out int min, out int max)
        {
            // Both limits are 0 on failure.
            min = 0;
            max = 0;
            GetMotorPositionLimits_Response rsp;
            IRequestInfo stat =
                _deviceHandler.SendRequest(new GetMotorPositionLimits_Request(), out rsp);
            if (stat.IsOk)
            {
                min = rsp.MinPosition;
                max = rsp.MaxPosition;
            }
            else
            {
                _sensor.ErrorLog(Logger.GetMethodName(), $"GetMotorPositionLimits_Request in Camera.GetStepperLimits failed: {stat}");
            }

            return stat;
        }

        internal IRequestInfo GetCurrentStepperDistance(out double distance)
        {
            // NaN means "no distance" and remains the value if either of the two requests fails.
            distance = double.NaN;
            int position;
            IRequestInfo stat = GetCurrentStepperPosition(out position);
            if (stat.IsOk)
            {
                // The position read above is narrowed to ushort for GetFocusDistance_Request.
                TU16 stepperPosition = new TU16((ushort)position);
                GetFocusDistance_Response rsp;
                stat = _deviceHandler.SendRequest(new GetFocusDistance_Request(stepperPosition), out rsp);
                if (stat.IsOk)
                {
                    distance = rsp.FocusDistance;
                }
                else
                {
                    _sensor.ErrorLog(Logger.GetMethodName(), $"GetFocusDistance_Request in Camera.GetCurrentStepperDistance failed: {stat}");
                }
            }

            return stat;
        }

        public void SetVideoQuality(int quality)
        {
            // No range check here; the value is cast to TU8 when used and takes effect with the
            // next frame request or feedback event.
            _lastVideoQuality = quality;
        }

        /// <summary>
        /// Raised on the handler's event thread with the motor position as a decimal string
        /// whenever a FocusAbsComplete_Event arrives, including the ones FocusAbs is waiting for.
        /// </summary>
        public event StepperPosChanged AutoFocusListener;

        #endregion

        #region Disposal

        protected virtual void Dispose(bool disposing)
        {
            // The finalizer path returns without touching the worker or the wait handles.
            if (disposing == false)
            {
                return;
            }
            // Blocks until the worker exits if it is running; the device stream itself is not
            // stopped here.
            StopVideoThread();
        }
        #endregion

        #region Private methods

        private void PauseVideo()
        {
            if (_useUDP)
            {
                // UDP: the stream is fully stopped, and the camera is remembered because StopVideo
                // resets _activeVideoCamera.
                _pausedCamera = _activeVideoCamera;
                StopVideo(_activeVideoCamera);
            }
            else
            {
                // TCP: the worker keeps handling frames already in flight, but its next
                // RequestNextFrame blocks.
                _mreRequestNewVideoFrame.Reset();
            }
        }

        private void ResumeVideo()
        {
            if (_useUDP)
            {
                // Full restart with the remembered camera, the current zoom step and the laser
                // flag.
                StartVideo(_pausedCamera, _zoomStep, _useLaserCamera, _useUDP);
            }
            else
            {
                // Releases any RequestNextFrame that PauseVideo blocked.
                _mreRequestNewVideoFrame.Set();
            }
        }

        private void DeviceHandlerOnCameraEvent(object sender, FiHeader headFi, IEventData eventData)
        {
            // Runs on the handler's event thread. The exact type comparisons mean derived event
            // types are not matched.
            Type type = eventData.GetType();
            if (type == typeof(VideoFrame3_Event))
            {
                if (_videoThreadRunning) // in some disconnection cases the device handler may be subscribed but thread terminated
                {
                    // Only queued here; decoding and reassembly happen on the worker thread.
                    _syncedQ.Enqueue(eventData);
                    _areNewVideoFrame.Set();
                }
            }
            else if (type == typeof(VideoFrameUdp_Event))
            {
                if (_videoThreadRunning)  // in some disconnection cases the device handler may be subscribed but thread terminated
                {
                    _syncedQ.Enqueue(eventData);
                    _areNewVideoFrame.Set();
                }
            }
            else if (type == typeof(FocusAbsComplete_Event))
            {
                // Position goes from double to int to uint, e.g. 1234.6 becomes 1235, since
                // Convert.ToInt32 rounds to the nearest integer.
                TU32 pos = (uint) Convert.ToInt32((double)((FocusAbsComplete_Event) eventData).Position);
                AutoFocusListener?.Invoke(pos.ToString());
            }
        }

        private void DeviceHandlerOnCameraEventUDP(object sender, FiHeader headFi, IEventData eventData)
        {
            // UDP events take exactly the same path as TCP events.
            DeviceHandlerOnCameraEvent(sender, headFi, eventData);
        }

        private void StartVideoThread()
        {
            if (_videoThreadRunning == false)
            {
                // LongRunning gives the worker its own thread, because it blocks on wait handles
                // for up to 10 s at a time.
                _videoThread = Task.Factory.StartNew(() => VideoWorkThread(), TaskCreationOptions.LongRunning);
            }
        }

        private void StopVideoThread()
        {
            if (_videoThreadRunning)
            {
                // The flag is cleared and the event set so a worker waiting in WaitOne wakes at
                // once, sees the flag and leaves its loop.
                _videoThreadRunning = false;

                // release the semaphore (if other thread is waiting)
                _areNewVideoFrame.Set();
                // Blocks the caller until the worker finishes its current queue drain, so it must
                // not be reached from the worker thread, e.g. from a VideoEvent handler.
                _areVideoThreadTerminated.WaitOne();
            }
        }

        private IRequestInfo FetchImage(FileArea fileArea, TStringA imageName, ref BinaryWriter image)
        {
            try
            {
                // A new transfer helper is created for each download and uses the main device
                // handler.
                var fileLoader = new FileTransferDevice(_deviceHandler, null);
                fileLoader.ReadFileFromDevice(fileArea, imageName, image);
            }
            catch (Exception e)
            {
                // Any exception is reported as NoDeviceAckReception carrying the exception text
                // with code 0.
                return new RequestInfo(RequestStatus.NoDeviceAckReception, new GenericError(0, e.Message));
            }
            return new RequestInfo(RequestStatus.Ok);
        }

        private void VideoWorkThread()
        {
            // Set here, inside the worker, so the event handlers start queuing only once the
            // thread is actually running.
            _videoThreadRunning = true;

            do
            {
                // After 10 s without a signal, and with TCP video running, two fresh requests
                // replace any that were lost, and continue jumps to the loop condition. In UDP
                // mode, or after a stop, a timeout falls through to the checks below.
                if (_areNewVideoFrame.WaitOne(10000) == false) // 10 sec
                {
                    if (IsVideoRunning && (true == _videoThreadRunning) && !_useUDP)
                    {
                        RequestNextFrame(_activeVideoCamera, true);
                        RequestNextFrame(_activeVideoCamera);
                        continue;
                    }
                }
                // StopVideoThread clears this and then signals, which ends the loop here.
                if (!_videoThreadRunning)
                {
                    break;
                }
                // Drains everything queued, since several signals may have collapsed into one
                // wake-up.
                while (_syncedQ.Count > 0)
                {
                    object eventObj = _syncedQ.Dequeue();
                    // Both event types carry the same fields and take the same reassembly path.
                    if (eventObj.GetType() == typeof(VideoFrame3_Event))
                    {
                        var videoEvent = (VideoFrame3_Event)eventObj;

                        HandleVideoFrameData(videoEvent.FrameNumber, videoEvent.FragmentNumber, videoEvent.TotalFragments,
                                             videoEvent.Data, videoEvent.CameraId, videoEvent.ImgProperties, videoEvent.MovementStatus, videoEvent.ExposureSettings);
                    }
                    else if (eventObj.GetType() == typeof(VideoFrameUdp_Event))
                    {
                        var videoEvent = (VideoFrameUdp_Event)eventObj;

                        HandleVideoFrameData(videoEvent.FrameNumber, videoEvent.FragmentNumber, videoEvent.TotalFragments,
                                             videoEvent.Data, videoEvent.CameraId, videoEvent.ImgProperties, videoEvent.MovementStatus, videoEvent.ExposureSettings);
                    }
                }
            } while (_videoThreadRunning);

            // Last step; it releases StopVideoThread.
            _areVideoThreadTerminated.Set();
        }

        private void HandleVideoFrameData(TU32 frameNumber, TU8 fragmentNumber, TU8 totalFragments, Byte[] data, CameraId cameraId, ImgProperties2 properties, MovementStatus movement, CameraS.ExposureSettings exposure)
        {
            // Stored first so that RequestNextFrame below decides intra frames from this frame's
            // number.
            _currentVideoFrameNumber = frameNumber;  // keep track of current frame number
           
            // A frame sent in a single fragment is delivered as it is.
            if (totalFragments == 1)
            {
                // Every received frame or fragment re-arms the UDP watchdog; in TCP mode the
                // monitor is inactive and this does nothing.
                ResetUDPMonitor();
                HandleVideoFrame(data, cameraId, properties, movement, exposure);
                // One frame delivered, one request or feedback sent, which keeps the number of
                // outstanding frames steady.
                if (_useUDP)
                {
                    SendUDPVideoFeedbackEvent(cameraId);
                }
                else
                {
                    RequestNextFrame(cameraId);
                }

                // Logs only when the number jumps forward by more than one. With a last frame of
                // 7, frame 9 logs, while 8 or any lower number does not. A last value of 0 skips
                // the check.
                if (frameNumber > _lastFrameNumber)
                {
                    if (_lastFrameNumber != 0)
                    {
                        if (frameNumber != _lastFrameNumber + 1)
                        {
                            _sensor.ErrorLog(Logger.GetMethodName(), "frame out of sequence 1");
                        }
                    }
                }

                _lastFrameNumber = frameNumber;
                _lastFrameTimestamp = Environment.TickCount;
            }
            else
            {
                ResetUDPMonitor();
                // Fragment 1 starts a fresh buffer and discards any incomplete earlier frame.
                if (fragmentNumber == 1)
                {
                    // start of new frame
                    _frame = new MemoryStream();

                    if (frameNumber > _lastFrameNumber)
                    {
                        if (_lastFrameNumber != 0)
                        {
                            if (frameNumber != _lastFrameNumber + 1)
                            {
                                _sensor.ErrorLog(Logger.GetMethodName(), "frame out of sequence 1");
                            }
                        }
                    }

                    _lastFrameNumber = frameNumber;
                    _lastFrameTimestamp = Environment.TickCount;
                }
                else
                {
                    // there are fragments of video frame
                    if (frameNumber != _lastFrameNumber)
                    {
                        // A later fragment normally carries the same frame number as fragment 1. A
                        // different number means fragment 1 of this frame was lost: the buffer is
                        // dropped, so nothing is appended until the next fragment 1. It is logged
                        // only when it is not the next frame.
                        _frame = null;
                        if (_lastFrameNumber != 0)
                        {
                            if (frameNumber != _lastFrameNumber + 1)
                            {
                                _sensor.ErrorLog(Logger.GetMethodName(), $"ERROR: Fragment {fragmentNumber} is for wrong {frameNumber} frame {_lastFrameNumber}");
                            }
                        }
                    }

                    _lastFrameNumber = frameNumber;
                    _lastFrameTimestamp = Environment.TickCount;
                }

                // append frame data to current memory stream
                // if there is no exception in the streaming fragmentation etc... frame != null
                if (_frame != null)
                {
                    // Fragments are appended in arrival order; fragment numbers between 1 and the
                    // last are not checked.
                    _frame.Write(data, 0, data.Length);

                    // last fragment of video frame
                    if (fragmentNumber == totalFragments)
                    {
                        // Delivered when the fragment number reaches the total: with a total of 3,
                        // the bytes of fragments 1, 2 and 3 are sent out together at fragment 3.
                        HandleVideoFrame(_frame.ToArray(), cameraId, properties, movement, exposure);

                        if (_useUDP)
                        {
                            SendUDPVideoFeedbackEvent(cameraId);
                        }
                        else
                        {
                            RequestNextFrame(cameraId);
                        }
                    }
                }
            }
        }

        private void RequestNextFrame(CameraId id)
        {
            // Forced intra is off here, so the ratio or _intraFramesOnly alone decide the frame
            // type.
            RequestNextFrame(id, false);
        }
        private void RequestNextFrame(CameraId id, bool intraFrame)
        {
            // Blocks while TCP video is paused; calls from the worker wait here until ResumeVideo.
            _mreRequestNewVideoFrame.WaitOne();

            // Interframe is the default, and the counter is post-incremented, so the first request
            // gets id 0.
            var request = new IssueVideoFrame3_Event((TU8)_lastVideoQuality, FrameCompressionType.Interframe, id,
                                                    _issueFrameIdCounter++);

            // determine frame type of this request
            if ((_currentVideoFrameNumber % _intraFrameRatio == 0 || _intraFramesOnly) || intraFrame)
            {
                // Intra when the current frame number is a multiple of _intraFrameRatio, when
                // _intraFramesOnly is set, or when forced. With a ratio of 30, frame 60 asks for
                // intra and 61 for inter unless forced.
                request.CompressionType = FrameCompressionType.Intraframe;
            }
            try
            {
                // The UDP handler is preferred whenever it exists, whichever transport the video
                // uses.
                if (_UDPHandler != null)
                {
                    _UDPHandler.SendEvent(request);
                }
                else
                {
                    // Send exceptions are ignored. In TCP mode the worker's 10 s timeout issues
                    // replacement requests.
                    _deviceHandler.SendEvent(request);
                }
            }
            catch
            {
            }
        }

        private void SendUDPVideoFeedbackEvent(CameraId id)
        {
            // only send if still connected, the connection can drop while the UDP monitor is busy
            if (_sensor.XnpConnection.IsConnected)
            {
                // Carries the frame number and timestamp of the last handled frame; the timestamp
                // is 0 right after StartVideo.
                var eventData = new VideoFeedback_Event((TU8)_lastVideoQuality, id, _lastFrameTimestamp, _lastFrameNumber);

                try
                {
                    if (_UDPHandler != null)
                    {
                        _UDPHandler.SendEvent(eventData);
                    }
                    else
                    {
                        // Thrown and caught below, so without a UDP handler nothing is sent and
                        // nothing is logged.
                        throw new NullReferenceException("No UDP Handler created.");
                    }
                }
                catch
                {
                }
            }
            else
            {
                _sensor.DebugLog(Logger.GetMethodName(), "SendUDPVideoFeedbackEvent skipped, no connection.");
            }
        }

        private void HandleVideoFrame(byte[] frame, CameraId id, ImgProperties2 imgProp, MovementStatus movementStatus, CameraS.ExposureSettings exposureSettings)
        {
            // Empty frames are dropped without raising an event.
            if (frame.Length > 0)
            {

                // there's been a frame with the right quality...
                if (_intraFramesOnly)
                {
                    _intraFramesOnly = false;  // reset the flag
                }
                // The laser flag recorded by StartVideo is attached to every frame.
                VideoEventArg eventArg = new VideoEventArg(id, _useLaserCamera, frame, imgProp, movementStatus, exposureSettings);
                FireVideoEvent(eventArg);
            }
        }

        private void FireVideoEvent(VideoEventArg e)
        {
            // With no subscribers the frame is simply discarded.
            if (null != VideoEvent)
            {
                VideoEvent.Invoke(this, e);
            }
        }
        #endregion

        #region Help methods

        private void FlashTargetIlluminationLED(int frequency)
        {
            // Set inside the task, and SetTargetIllumination clears it to end the loop.
            _isFlashing = true;
            // The same request object is reused; each half-period switches it between On and Off.
            var request = new SetTargetIllumination_Request(IlluminationState.Off);

            // Never set; it is used only for timed waits.
            ManualResetEvent mre = new ManualResetEvent(false);

            while (_isFlashing)
            {
                // Integer division: frequency 2 gives 250 ms on each side of the request, about
                // 500 ms per cycle plus the request time. Frequencies above 500 give waits of 0
                // ms.
                mre.WaitOne(500 / frequency);
                request.State = request.State == IlluminationState.On ? IlluminationState.Off : IlluminationState.On;
                IRequestInfo stat = _deviceHandler.SendRequest(request, out IResponseData rsp);
                mre.WaitOne(500 / frequency); // Note that this should not be 0!!!

                // Failures are logged and the loop keeps going.
                if (stat.IsOk == false)
                {
                    _sensor.ErrorLog(Logger.GetMethodName(), $"SetTargetIllumination_Request: {stat}");
                }
            }
        }

        #endregion

        #region nested types

        /// <summary>
        ///     Information for a certain zoom level
        /// </summary>
        internal class ZoomStep
        {
            /// <summary>
            ///     The zoom level
            /// </summary>
            public int Zoom;

            /// <summary>
            ///     Field of view for a vertical distance of 100m.
            /// </summary>
            public double FOV;
            
            /// <summary>
            /// The magnification of the steps compared to another steps
            /// </summary>
            public double Magnification;

            /// <summary>
            /// Magnification relative to the widest FOV, e.g. 12.69 / 6.35 ≈ 2.0.
            /// </summary>
            public ZoomStep(int zoom, double fov, double maxFOV)
            {
                Zoom = zoom;
                FOV = fov;
                Magnification = maxFOV / fov;
            }

            /// <summary>
            /// FOV is taken from the horizontal FOV, and Magnification stays 0 until
            /// ReadCameraZoomProperties sets it from the largest FOV.
            /// </summary>
            public ZoomStep(CameraZoomLevelProperties properties)
            {
                Zoom = properties.ZoomLevel;
                FOV = properties.HorizontalFov;
                Magnification = 0;
            }
        }

        /// <summary>
        /// Signature of VideoEvent; sender is this Camera.
        /// </summary>
        internal delegate void VideoEventHandler(object sender, VideoEventArg e);
        #endregion
    }
}
