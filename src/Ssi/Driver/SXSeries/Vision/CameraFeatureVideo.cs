/*
 * Runs live video for one camera of an SX-series sensor: it checks the capture parameters, starts,
 * changes and stops the instrument's stream, and turns each incoming frame into a video update
 * event that carries a CameraImage. StartVideo must run first, because it moves
 * VideoStreamingState through Starting to Running, and FireVideoEvent forwards frames only in
 * those two states. On Windows each H.264 payload passes through an FFmpeg decoder that StartVideo
 * initialises and StopVideo closes, and the events carry RGB data. On other platforms the raw
 * H.264 bytes are passed on. The sensor's RunningVideoId and its CommandBegin/CommandEnd bracket
 * are shared state on the sensor that these methods read and set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Brimeto.Contracts.SpatialImaging;
using Brimeto.Sally.CameraS;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Core;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Video;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Brimeto.Xnp.Wrapper;

namespace Brimeto.Ssi.Driver.SXSeries.Vision {
    internal class CameraFeatureVideo : CameraFeatureVideoBase {
        private readonly SXSeriesSensor _sensor;
        private readonly CameraBase _camera;
        /// <summary>
        /// Zoom level read back from the instrument after each start or change, and stamped on
        /// every frame's CameraImage.
        /// </summary>
        private int _digitalZoom;
        /// <summary>
        /// Created only on Windows and null elsewhere, so every use is guarded by the same platform
        /// check.
        /// </summary>
        private readonly TBrimeto.Ssi.Driver.SXSeries.FFMpegH264Decoder _decoder;

        public CameraFeatureVideo(SXSeriesSensor sensor, CameraBase camera) {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
                _decoder = new TBrimeto.Ssi.Driver.SXSeries.FFMpegH264Decoder();
            }
            _sensor = sensor;
            _camera = camera;
            // These handlers tie the feature's state to the connection: a requested disconnect
            // stops the stream, while an actual disconnect only marks it stopped.
            _sensor.DisconnectRequested += SensorOnDisconnectRequested;
            _sensor.ConnectionStateChanged += SensorOnConnectionStateChanged;
        }

        private void SensorOnConnectionStateChanged(object sender, ConnectionStateChangedEventArgs connectionStateChangedEventArgs) {
            // Only Running is moved to Stopped. No instrument command is sent, the decoder is not
            // closed, and a stream still in Starting is left as it is.
            if (connectionStateChangedEventArgs.ConnectionState == ConnectionState.Disconnected && VideoStreamingState == StreamingState.Running) {
                VideoStreamingState = StreamingState.Stopped;
            }
        }

        private void SensorOnDisconnectRequested(object sender, EventArgs eventArgs)
        {
            try
            {
                // Stops only if this camera owns the sensor's running video. An SsiException is
                // passed to FireSensorError instead of leaving the handler, while other exceptions
                // propagate.
                StopVideo();
            }
            catch (SsiException e)
            {
                _sensor.FireSensorError(e);
            }
        }

        internal void FireVideoEvent(byte[] image, ImgProperties2 imageProperties, Brimeto.Ssi.Interfaces.Vision.Image.WhiteBalanceType whiteBalance) {
            // Frames that arrive in Stopped or Stopping state are dropped. Starting is accepted so
            // that frames arriving while StartVideo is still talking to the instrument are
            // forwarded.
            if (VideoStreamingState == StreamingState.Running || VideoStreamingState == StreamingState.Starting) {
				// Only writes debug log lines about the NAL headers; the frame is forwarded
				// whatever the scan finds.
				AnalyseData(image);

                Brimeto.Ssi.Interfaces.Vision.Image.ImageFormatType format;
                Stream stream;
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
                    format = Brimeto.Ssi.Interfaces.Vision.Image.ImageFormatType.RGB;
                    stream = _decoder.PushData(image);
                    // A null stream means the decoder gave no picture for this chunk, so no event
                    // is raised for it.
                    if(stream == null) return;
				}
                else {
                    format = Brimeto.Ssi.Interfaces.Vision.Image.ImageFormatType.H264;
                    stream = new MemoryStream(image);
				}
                // Optical zoom is passed as 0, so CameraImage never adds an optical zoom property
                // to video frames.
                var eventArgs = new VideoStreamingUpdateEventArgs(new CameraImage(format, stream, whiteBalance, imageProperties, _camera.Properties, _digitalZoom, 0));
                OnVideoUpdate(eventArgs);
            }
        }

        private string AsHex(byte[] data, int start, int length)
        {
            // end is clamped to the array length. With 6 bytes, start 4 and length 4, end becomes
            // 6 and two bytes are printed; a start past the end gives an empty string.
            int end = data.Length > start + length ? start + length : data.Length;
            StringBuilder sb = new StringBuilder();
            for (int i = start; i < end; i++)
            {
                sb.AppendFormat("{0:X2} ", data[i]);
            }
            return sb.ToString();
        }

        private string DebugNAL(byte nal)
        {
            // Splits an H.264 NAL header byte into the forbidden bit (bit 7), nal_ref_idc (bits
            // 6-5) and nal_unit_type (bits 4-0). For example, 0x65 gives fz=0, nal_ref_idc=3,
            // nal_unit_type=5.
            byte fz = (byte)((nal & 0x80) >> 7);
            byte nal_ref_idc = (byte)((nal & 0x60) >> 5);
            byte nal_unit_type = (byte)(nal & 0x1f);
            return string.Format("fz={0} nal_ref_idc={1} nal_unit_type={2}", fz, nal_ref_idc, nal_unit_type);
        }

        private byte DecodeNAL(byte nal)
        {
            // Keeps only the low five bits, the nal_unit_type; for example, 0x41 gives 1.
            return (byte)(nal & 0x1f);
        }

        private bool AnalyseData(byte[] image)
        {
            // Scans for the start code 00 00 00 01. The bound Length - 4 keeps image[m+4], the NAL
            // header after the code, inside the array, and an array shorter than five bytes is not
            // scanned at all.
            for(int m = 0; m < image.Length - 4; m++)
            {
                if(image[m] == 0x00 && image[m+1] == 0x00 && image[m+2] == 0x00 && image[m+3] == 0x01)
                {
                    _sensor.DebugLog("H264", "Header found at {0}={1} [{2}]", m, AsHex(image, m + 4, 4), DebugNAL(image[m+4]));
                    byte type =DecodeNAL(image[m+4]);
                    // Stops at the first slice NAL: type 1 (non-IDR slice) returns false and type
                    // 5 (IDR slice) returns true. Other types, such as SPS or PPS, are logged and
                    // skipped.
                    if(type == 1) return false;
                    if(type == 5) return true;
                }
            }
            return false;
        }

        public override void StartVideo(IEnumerable<IVideoCaptureParameter> captureParameters) {
            if (captureParameters == null) {
                throw new ArgumentNullException("captureParameters");
            }
            // The zoom step defaults to 1 when no zoom parameter is given; SingleOrDefault throws
            // if more than one is supplied.
            int minimumZoomStep = 1;
            var zoomParam = captureParameters.OfType<ICaptureParameterVideoDigitalZoom>().SingleOrDefault();
            if (zoomParam != null)
            {
                minimumZoomStep = zoomParam.ZoomStep;
            }

            // This check runs before anything is stopped, so a rejected request leaves any running
            // stream untouched.
            if (!_sensor.Instrument.VideoAndLaserSupported(_camera.CameraInfo, minimumZoomStep))
            {
                throw new NotSupportedModeException(
                    "Tele camera not compatible with laser pointer");
            }
            // Called outside the try, so a failure here propagates without a state change or the
            // command bracket.
            _sensor.Instrument.StopAllVideos();

            try {
                _sensor.CommandBegin(Logger.GetMethodName());
                // Set before the instrument starts so that FireVideoEvent accepts frames that
                // arrive during start-up.
                VideoStreamingState = StreamingState.Starting;                
                // Materialised once so the parameter sequence is not enumerated again for each
                // lookup.
                var camCaptureParameters = captureParameters.ToArray();
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
                    var resolutionCaptureParameter = camCaptureParameters.OfType<ICaptureParameterVideoResolution>().SingleOrDefault();
                    // The decoder size comes from the resolution parameter, or
                    // Defaults.VideoResolution if there is none. The decoder is set up before the
                    // instrument starts so the first frames can be decoded.
                    var resolution = resolutionCaptureParameter != null ? resolutionCaptureParameter.Resolution : Defaults.VideoResolution;
                    _decoder.InitDecoder(resolution.Width, resolution.Height);
				}
                _sensor.Instrument.StartVideo(camCaptureParameters, _camera.CameraInfo);
                // The zoom is read back from the instrument rather than taken from the request, so
                // frames carry the level the instrument reports.
                _digitalZoom = _sensor.Instrument.GetLastZoomLevel(_camera.CameraInfo);
                // Records this camera as the stream owner; StopVideo() and the disconnect handler
                // test this before stopping.
                _sensor.RunningVideoId = _camera.CameraInfo;
                VideoStreamingState = StreamingState.Running;
            } catch (Exception e) {
                // Any failure, including one from the decoder, resets the state so frames are
                // dropped again. The exception is then handed to LogAndThrowException.
                VideoStreamingState = StreamingState.Stopped;
                _sensor.LogAndThrowException(Logger.GetMethodName(), e);
            } finally {
                // Pairs the CommandBegin above, which sits inside the try, so CommandEnd runs even
                // if CommandBegin itself fails.
                _sensor.CommandEnd();
            }

            
        }

        private void StopVideo(CameraInformation cameraInformation) {
            try {
                _sensor.CommandBegin(Logger.GetMethodName());
                // Stopping makes FireVideoEvent drop frames before the instrument is told to stop.
                VideoStreamingState = StreamingState.Stopping;
                _sensor.Instrument.StopVideo(cameraInformation);
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
                    // The decoder is closed only after the instrument stop succeeds. If that stop
                    // throws, the decoder stays open and the state returns to Running.
                    _decoder.CloseDecoder();
				}
                VideoStreamingState = StreamingState.Stopped;
            } catch (Exception e) {
                VideoStreamingState = StreamingState.Running;
                _sensor.LogAndThrowException(Logger.GetMethodName(), e);
            } finally {
                _sensor.CommandEnd();
            }
        }

        public override void StopVideo() {
            // Does nothing unless this camera owns the sensor's running video, so stopping one
            // camera does not stop another camera's stream.
            if(_sensor.RunningVideoId == _camera.CameraInfo) {
                StopVideo(_camera.CameraInfo);
            }
        }

        public override void ChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters) {
            if (captureParameters == null) {
                throw new ArgumentNullException("captureParameters");
            }
            // Same zoom and laser compatibility check as StartVideo, done before the command
            // bracket opens.
            int minimumZoomStep = 1;
            var zoomParam = captureParameters.OfType<ICaptureParameterVideoDigitalZoom>().SingleOrDefault();
            if (zoomParam != null)
            {
                minimumZoomStep = zoomParam.ZoomStep;
            }

            if (!_sensor.Instrument.VideoAndLaserSupported(_camera.CameraInfo, minimumZoomStep))
            {
                throw new NotSupportedModeException(
                    "Tele camera not compatible with laser pointer");
            }

            _sensor.CommandBegin(Logger.GetMethodName());
            try {
                // Thrown inside the try, so this error also goes through LogAndThrowException and
                // the bracket is still closed.
                if(VideoStreamingState != StreamingState.Running) {
                    throw new NotSupportedModeException("Video not running!");
                }
               
                var camCaptureParameters = captureParameters.ToArray();
                IRequestInfo request = _sensor.Instrument.ChangeVideo(camCaptureParameters.ToArray(), _camera.CameraInfo);
                // The zoom is refreshed before the result is checked, so _digitalZoom follows the
                // instrument even when the change is rejected.
                _digitalZoom = _sensor.Instrument.GetLastZoomLevel(_camera.CameraInfo);
                if (!request.IsOk) {
                    // A rejected request is turned into an exception built from its status, its
                    // error info and the connection's root causes.
                    throw _sensor.MapToException(request.Status, request.ErrorInfo, _sensor.XnpConnection.RootCauses);
                }
            } catch (Exception e) {
                _sensor.LogAndThrowException(Logger.GetMethodName(), e);
            } finally {
                _sensor.CommandEnd();
            }
        }

        public override IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes() {
            // The image feature's types plus the three video-only types. The list is rebuilt on
            // every call, and IsSupported relies on it.
            var types = _camera.ImageFeature.ListSupportedCaptureParameterTypes().ToList();
            types.Add(CaptureParameterType.VideoFrameRate);
            types.Add(CaptureParameterType.VideoDigitalZoom);
            types.Add(CaptureParameterType.VideoResolution);
            return types;
        }

        public override bool IsSupported(CaptureParameterType captureParameterType) {
            return ListSupportedCaptureParameterTypes().Contains(captureParameterType);
        }

        public override ICaptureParameter CreateCaptureParameter(CaptureParameterType type) {
            if(IsSupported(type) == false) {
                throw new ArgumentException("Unsupported capture parameter type.", "type");
            }
            switch(type) {
                case CaptureParameterType.VideoDigitalZoom:
                    // While the stream is running, the current zoom step is offered as the
                    // selection; otherwise the step is 1. The camera's magnification array comes
                    // from the instrument.
                    int zoomStep = VideoStreamingState == StreamingState.Running ? _sensor.Instrument.GetLastZoomLevel(_camera.CameraInfo) : 1;
                    return new Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameterVideoDigitalZoom(_sensor.Instrument.GetMagnificationArray(_camera.CameraInfo), zoomStep);
                case CaptureParameterType.VideoFrameRate:
                    // VideoFrameRate is answered with a video quality parameter. TCP and USB links
                    // are checked first and get 0.4; Cirronet links get
                    // Defaults.VideoQualityCirronet, and all others get Defaults.VideoQuality.
                    if (_sensor.ConnectionSettings.ConnectionType == ConnectionType.Tcp || _sensor.ConnectionSettings.ConnectionType == ConnectionType.Usb)
                    {
                        return new Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameterVideoQuality(0.4);
                    }

                    if (_sensor.XnpConnection.UsesCirronet)
                    {
                        return new Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameterVideoQuality(Defaults.VideoQualityCirronet);
                    }
                                    
                    return new Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameterVideoQuality(Defaults.VideoQuality);
                case CaptureParameterType.VideoResolution:
                    // Only Defaults.VideoResolution is offered, and it is also the selected value.
                    return new Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameterVideoResolution(new Brimeto.Ssi.Interfaces.Vision.Image.Resolution[] {Defaults.VideoResolution}, Defaults.VideoResolution);
                default:
                    // Any other supported type came from the still-image feature's list, so
                    // creating it is delegated there.
                    return _camera.ImageFeature.CreateCaptureParameter(type);
            }
        }
    }
}
