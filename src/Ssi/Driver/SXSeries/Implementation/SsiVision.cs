/*
 * Builds camera objects for an instrument and routes instrument events to them. The constructor
 * asks the sensor's instrument which camera kinds it supports and creates one object per supported
 * kind, leaving the others null. Public lookups query the instrument again on each call, while
 * GetCamera hands back the object made at construction. The internal Fire methods forward
 * instrument events: video and calibration go to one camera chosen by kind, while panorama events
 * go to each existing bundled, overview, measure and tele camera. H.264 decoding is passed to a
 * single decoder and is refused on Windows.
 */
namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    using System.Linq;
    using DriverCommon.Interfaces.Vision;
    using Vision;
    using Sally.InstrumentManager;
    using Interfaces;
    using Interfaces.Vision;
    using Interfaces.Vision.Camera;
    using Interfaces.Vision.Image;
    using Interfaces.Vision.Panorama;
    using Sally.Panorama;
    using VisionCameras = Vision.Cameras;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    internal class SsiVision : ISsiVision
    {
        private readonly VisionCameras.TeleCamera _teleCamera;
        private readonly VisionCameras.OverviewCamera _overviewCamera;
        private readonly VisionCameras.MeasureCamera _measureCamera;
        private readonly VisionCameras.BundledCamera _bundledCamera;
        private readonly VisionCameras.PlummetCamera _plummetCamera;
        private readonly VisionCameras.BundledLaserCamera _bundledLaserCamera;
        /// <summary>
        /// One decoder instance, created with this object and reused by both DecodeH264Frame
        /// overloads.
        /// </summary>
        private H264Decoder _decoder = new H264Decoder();
        private readonly SXSeriesSensor _sensor;

        public SsiVision(SXSeriesSensor sensor)
        {
            _sensor = sensor;
            // ListAvailableCameras is a yield iterator, not an array, so ToArray always runs here.
            // The instrument is then queried once, rather than again for every Contains check
            // below.
            var cameras = ListAvailableCameras();
            var cameraInformations = cameras as CameraInformation[] ?? cameras.ToArray();
            // The tele camera must be assigned before the bundled camera, because the bundled
            // camera's constructor receives _teleCamera.
            _teleCamera =
                cameraInformations.Contains(CameraInformation.TeleCamera)
                    ? new VisionCameras.TeleCamera(_sensor, CameraInformation.TeleCamera)
                    : null;
            _overviewCamera =
                cameraInformations.Contains(CameraInformation.OverviewCamera)
                    ? new VisionCameras.OverviewCamera(_sensor, CameraInformation.OverviewCamera)
                    : null;
            _measureCamera =
                cameraInformations.Contains(CameraInformation.MeasureCamera)
                    ? new VisionCameras.MeasureCamera(_sensor, CameraInformation.MeasureCamera)
                    : null;
            // If the instrument has no tele camera, _teleCamera is null at this point and the
            // bundled camera is given null.
            _bundledCamera =
                cameraInformations.Contains(CameraInformation.BundledCamera)
                    ? new VisionCameras.BundledCamera(_sensor, CameraInformation.BundledCamera, _teleCamera)
                    : null;
            _plummetCamera =
                cameraInformations.Contains(CameraInformation.PlummetCamera)
                    ? new VisionCameras.PlummetCamera(_sensor, CameraInformation.PlummetCamera)
                    : null;
            // This kind is listed when the instrument reports laser pointer support, not camera
            // support (see ListAvailableCameras).
            _bundledLaserCamera =
                cameraInformations.Contains(CameraInformation.BundledLaserCamera)
                    ? new VisionCameras.BundledLaserCamera(_sensor, CameraInformation.BundledLaserCamera)
                    : null;
        }

        /// <summary>
        /// Lazy: each enumeration queries the instrument again, in a fixed order. For example, an
        /// instrument supporting only the overview and tele cameras yields OverviewCamera, then
        /// TeleCamera.
        /// </summary>
        public IEnumerable<CameraInformation> ListAvailableCameras()
        {

            if (_sensor.Instrument.SupportsCamera(CameraInformation.BundledCamera))
            {
                yield return CameraInformation.BundledCamera;
            }
            if (_sensor.Instrument.SupportsCamera(CameraInformation.OverviewCamera))
            {
                yield return CameraInformation.OverviewCamera;
            }
            if (_sensor.Instrument.SupportsCamera(CameraInformation.MeasureCamera))
            {
                yield return CameraInformation.MeasureCamera;
            }
            if (_sensor.Instrument.SupportsCamera(CameraInformation.TeleCamera))
            {
                yield return CameraInformation.TeleCamera;
            }
            if (_sensor.Instrument.SupportsCamera(CameraInformation.PlummetCamera))
            {
                yield return CameraInformation.PlummetCamera;
            }
            // The bundled laser camera depends on SupportsLaserPointer instead of SupportsCamera.
            if (_sensor.Instrument.SupportsLaserPointer())
            {
                yield return CameraInformation.BundledLaserCamera;
            }
        }

        /// <summary>
        /// Enumerates ListAvailableCameras afresh, so each call queries the instrument. Any stops
        /// at the first match, so later kinds are not checked.
        /// </summary>
        public bool HasCamera(CameraInformation cameraInformation)
        {
            return ListAvailableCameras().Any(c => c == cameraInformation);
        }

        /// <summary>
        /// Support is checked against a fresh instrument query, then the object built in the
        /// constructor is returned for that kind. A kind the instrument does not report throws
        /// ArgumentException before the switch.
        /// </summary>
        public ICamera GetCamera(CameraInformation cameraInfo)
        {
            if (!HasCamera(cameraInfo))
            {
                throw new System.ArgumentException("Unknown camera.");
            }
            switch (cameraInfo)
            {
                case CameraInformation.TeleCamera:
                    return _teleCamera;
                case CameraInformation.OverviewCamera:
                    return _overviewCamera;
                case CameraInformation.MeasureCamera:   
                    return _measureCamera;
                case CameraInformation.BundledCamera:
                    return _bundledCamera;
                case CameraInformation.PlummetCamera:
                    return _plummetCamera;
                case CameraInformation.BundledLaserCamera:
                    return _bundledLaserCamera;
                default:
                    throw new System.ArgumentException("Unknown camera.");
            }
        }

        /// <summary>
        /// Passes a video frame to the camera of the given kind. GetCamera throws for a kind the
        /// instrument does not report, and the returned camera is cast to CameraVideoBase to reach
        /// FireVideoEvent.
        /// </summary>
        internal void FireVideoEvent(CameraInformation cameraInfo, byte[] image,
            Sally.CameraS.ImgProperties2 imageProperties, WhiteBalanceType whiteBalance)
        {
            var cam = (CameraVideoBase)GetCamera(cameraInfo);
            cam?.FireVideoEvent(image, imageProperties, whiteBalance);
        }

        /// <summary>
        /// Gives the same exception object to each existing bundled, overview, measure and tele
        /// camera, in that order. The plummet and bundled laser cameras do not receive it.
        /// </summary>
        internal void FirePanoramaComplete(SsiException exception)
        {
            if (_bundledCamera != null)
            {
                _bundledCamera.FirePanoramaComplete(exception);
            }
            if (_overviewCamera != null)
            {
                _overviewCamera.FirePanoramaComplete(exception);
            }
            if (_measureCamera != null)
            {
                _measureCamera.FirePanoramaComplete(exception);
            }
            if (_teleCamera != null)
            {
                _teleCamera.FirePanoramaComplete(exception);
            }
        }

        /// <summary>
        /// Same fan-out as FirePanoramaComplete: each existing bundled, overview, measure and tele
        /// camera gets the same update.
        /// </summary>
        internal void FirePanoramaStatusUpdate(Sally.Panorama.PanoramaUpdate_Event update)
        {
            if (_bundledCamera != null)
            {
                _bundledCamera.FirePanoramaStatusUpdate(update);
            }
            if (_overviewCamera != null)
            {
                _overviewCamera.FirePanoramaStatusUpdate(update);
            }
            if (_measureCamera != null)
            {
                _measureCamera.FirePanoramaStatusUpdate(update);
            }
            if (_teleCamera != null)
            {
                _teleCamera.FirePanoramaStatusUpdate(update);
            }
        }

        /// <summary>
        /// The same Stream instance is passed to each existing camera in turn, in the same order as
        /// the other panorama methods.
        /// </summary>
        internal void FirePanoramaCapture(Sally.Panorama.PanoramaUpdate_Event update, Stream stream)
        {
            if (_bundledCamera != null)
            {
                _bundledCamera.FirePanoramaCapture(update, stream);
            }
            if (_overviewCamera != null)
            {
                _overviewCamera.FirePanoramaCapture(update, stream);
            }
            if (_measureCamera != null)
            {
                _measureCamera.FirePanoramaCapture(update, stream);
            }
            if (_teleCamera != null)
            {
                _teleCamera.FirePanoramaCapture(update, stream);
            }
        }

        /// <summary>
        /// The state is forwarded only when the camera has the Panoramic feature. Otherwise the
        /// call does nothing. An unreported kind still throws from GetCamera.
        /// </summary>
        internal void InjectPanoramaState(CameraInformation cameraInfo, PanoramaState state)
        {
            ICamera camera = GetCamera(cameraInfo);
            if (camera!= null && ((CameraVideoBase)camera).HasFeature(CameraFeatureType.Panoramic))
            {
                ((CameraFeaturePanorama)camera.GetFeature<ICameraFeaturePanorama>(CameraFeatureType.Panoramic)).InjectPanoramaState(state);
            }
        }

        public InterfaceType InterfaceType => InterfaceTypeVision.Vision;

        /// <summary>
        /// Asks the camera of the given kind to refresh its calibration value. The camera is looked
        /// up the same way as in FireVideoEvent.
        /// </summary>
        internal void FireCalibrationEvent(CameraInformation cameraInfo)
        {
            var cam = (CameraVideoBase)GetCamera(cameraInfo);
            cam?.UpdateCalibrationValue();
        }

        /// <summary>
        /// Unlike the panorama methods, this covers all six camera kinds, including plummet and
        /// bundled laser.
        /// </summary>
        public void StopAllVideos()
        {
            if (_bundledCamera != null)
            {
                _bundledCamera.StopVideo();
            }
            if (_overviewCamera != null)
            {
                _overviewCamera.StopVideo();
            }
            if (_measureCamera != null)
            {
                _measureCamera.StopVideo();
            }
            if (_teleCamera != null)
            {
                _teleCamera.StopVideo();
            }
            if (_plummetCamera != null)
            {
                _plummetCamera.StopVideo();
            }

            if (_bundledLaserCamera != null)
            {
                _bundledLaserCamera.StopVideo();
            }
        }

        /// <summary>
        /// Only the tele camera receives autofocus events. If no tele camera was built, the call
        /// does nothing.
        /// </summary>
        public void FireAutoFocusEvent()
        {
            if (_teleCamera != null)
            {
                _teleCamera.FireAutoFocusEvent();
            }
        }

        /// <summary>
        /// On Windows this always throws OperationNotSupportedException. Elsewhere the whole buffer
        /// is passed to the shared decoder, and the decoder's stream is returned.
        /// </summary>
        public Stream DecodeH264Frame(byte[] h264buffer, int width, int height)
        {
            if(RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                throw new OperationNotSupportedException($"{nameof(DecodeH264Frame)} is not supported");
            return _decoder.Decode(h264buffer);
        }

        /// <summary>
        /// Same platform check as the other overload. decodeStatus is set to 0 before decoding, so
        /// callers receive 0 whenever the method returns normally.
        /// </summary>
        public Stream DecodeH264Frame(byte[] h264buffer, int width, int height, out int decodeStatus)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                throw new OperationNotSupportedException($"{nameof(DecodeH264Frame)} is not supported");
            decodeStatus = 0;
            return _decoder.Decode(h264buffer);
        }
    }
}
