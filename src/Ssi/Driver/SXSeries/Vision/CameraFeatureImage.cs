/*
 * Still-image capture for an SX-series camera. The parameterless capture uses the camera's current
 * image parameters, and the overload sends them to the instrument. The overload then wraps the
 * returned stream, its properties, the camera's properties and the last zoom level into a JPEG
 * CameraImage. Every capture is bracketed by CommandBegin and CommandEnd, the latter in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Driver.SXSeries.Vision
{
    /// <summary>
    /// Feature supporting image capturing.
    /// </summary>
    internal class CameraFeatureImage : CameraFeatureImageBase
    {
        private readonly SXSeriesSensor _sensor;
        private readonly CameraBase _camera;

        public CameraFeatureImage(SXSeriesSensor sensor, CameraBase camera)
        {
            _sensor = sensor;
            _camera = camera;
        }

        /// <summary>
        /// List all capture parameter types supported by the image feature. If the type you checked is absent in this list then streaming of that type is not supported on the current sensor.
        /// </summary>
        /// <returns>The list of supported capture parameter types.</returns>
        public override IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes()
        {
            yield return CaptureParameterType.Color;
            yield return CaptureParameterType.Resolution;
            yield return CaptureParameterType.Quality;
            yield return CaptureParameterType.Brightness;
            yield return CaptureParameterType.WhiteBalance;
        }

        /// <summary>
        /// The image sizes of the camera.
        /// </summary>
        protected override IEnumerable<Resolution> ListSupportedResolutions()
        {
            // Resolutions come from the concrete camera through its abstract ImageResolutions.
            return _camera.ImageResolutions;
        }

        /// <summary>
        /// Capture a still image.
        /// </summary>
        /// <returns>The captured image.</returns>
        protected override ICapture CaptureImageInternal()
        {
            return CaptureImageInternal(_camera.Parameter.OfType<IImageCaptureParameter>());
        }

        protected override ICapture CaptureImageInternal(IEnumerable<IImageCaptureParameter> captureParameters)
        {
            _sensor.CommandBegin("CaptureImage");

            try
            {
                // Materialised once because the parameters are enumerated twice: for the
                // instrument call and for the white balance lookup.
                var captureParamsArray = captureParameters.ToArray();

                Sally.CameraS.ImgProperties2 imageProperties;
                Stream imageStream = _sensor.Instrument.CaptureImage(
                    captureParamsArray.OfType<ICaptureParameter>().ToArray(),
                    _camera.CameraInfo, out imageProperties);

                // SingleOrDefault throws when more than one white balance parameter is given, and
                // that error is handled like any other below; with none the type is Unknown.
                var whiteBalance = captureParamsArray.OfType<ICaptureParameterWhiteBalance>().SingleOrDefault();
                WhiteBalanceType whiteBalanceType = whiteBalance?.WhiteBalanceType ?? WhiteBalanceType.Unknown;

                // Read after the capture call, as the last zoom level recorded for this camera.
                var zoom = _sensor.Instrument.GetLastZoomLevel(_camera.CameraInfo);

                return new CameraImage(
                    ImageFormatType.Jpeg,
                    imageStream,
                    whiteBalanceType,
                    imageProperties,
                    _camera.Properties,
                    zoom,
                    0);
            }
            catch (Exception exc)
            {
                _sensor.LogAndThrowException(Logger.GetMethodName(), exc);
            }
            finally
            {
                _sensor.CommandEnd();
            }

            // Reached only if LogAndThrowException returns without throwing.
            return null;
        }

        public override bool IsSupported(CaptureParameterType captureParameterType)
        {
            // Only the five types yielded above count as supported.
            return ListSupportedCaptureParameterTypes().Contains(captureParameterType);
        }
    }
}
