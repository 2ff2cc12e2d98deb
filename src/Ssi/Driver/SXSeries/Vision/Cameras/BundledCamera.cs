/*
 * Describes a camera that has video, panorama at three resolutions, one still resolution chosen by
 * instrument type, and a focus feature taken from the tele camera.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Driver.SXSeries.Vision.Cameras {
    internal sealed class BundledCamera : CameraVideoBase {
        private readonly TeleCamera _telecam;
        public BundledCamera(SXSeriesSensor sensor, CameraInformation cameraId, TeleCamera telecam)
            : base(sensor, cameraId, new[] { PanoramaResolution.OneMP1024x768, PanoramaResolution.TwoMP1536x1024, PanoramaResolution.ThreeMP1536x2048 }) {
            _telecam = telecam;

            // Tags the camera with the orientation value "Virtual".
            _properties.Add(new CameraImagePropertyOrientation("Virtual"));
        }

        protected override IEnumerable<ICameraFeature> Features {
            get {
                var features = new List<ICameraFeature>();
                features.AddRange(base.Features);
                // Focus control is the tele camera's own feature, added only when the instrument
                // supports a tele camera.
                if (Sensor.Instrument.SupportsCamera(CameraInformation.TeleCamera)) {
                    features.Add(_telecam.GetFeature<ICameraFeatureFocus>(CameraFeatureType.Focus));
                }
                return features;
            }
        }

        /// <summary>
        /// Left empty, like UpdateCalibrationValue below; per-frame intrinsics still arrive with
        /// the image metadata that CameraImage reads.
        /// </summary>
        protected override void ReadCameraIntrinsic() {
        }

        public override void UpdateCalibrationValue() {
        }

        public override  IEnumerable<Resolution> ImageResolutions {
            get {
                // One still resolution: 8 MP on SXEx-capable instruments, otherwise 5 MP.
                if (Sensor.Instrument.SupportsSXEx()) {
                    yield return Resolution.EightMP3296x2472;
                } else {
                    yield return Resolution.FiveMP2592x1944;
                }
            }
        }
    }
}
