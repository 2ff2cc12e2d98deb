/*
 * Describes a camera that has video and panorama at two resolutions, a fixed 8 MP still
 * resolution, and no features of its own.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Driver.SXSeries.Vision.Cameras {

    internal sealed class BundledLaserCamera : CameraVideoBase {
        public BundledLaserCamera(SXSeriesSensor sensor, CameraInformation cameraId)
            : base(sensor, cameraId, new[] { PanoramaResolution.OneMP1024x768, PanoramaResolution.TwoMP1536x1024 }) {
                _properties.Add(new CameraImagePropertyOrientation("Virtual"));

        }

        protected override IEnumerable<ICameraFeature> Features {
            get {
                // Returns a copy of the base features with nothing added.
                var features = new List<ICameraFeature>();
                features.AddRange(base.Features);
                return features;
            }
        }

        /// <summary>
        /// This camera reads no intrinsic calibration, and UpdateCalibrationValue below does
        /// nothing.
        /// </summary>
        protected override void ReadCameraIntrinsic() {
        }

        public override void UpdateCalibrationValue() {
        }

        public override IEnumerable<Resolution> ImageResolutions {
            get {
                // Always 8 MP, whatever the instrument type.
                yield return Resolution.EightMP3296x2472;
            }
        }
    }
}
