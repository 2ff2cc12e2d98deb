/*
 * Gives a camera a video feature on top of its panorama support, and routes frames and stop
 * requests from the sensor to that feature.
 */
using System.Collections.Generic;
using System.Linq;
using Brimeto.Sally.CameraS;
using WhiteBalanceType = Brimeto.Ssi.Interfaces.Vision.Image.WhiteBalanceType;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Driver.SXSeries.Vision {
    internal abstract class CameraVideoBase : CameraPanoramaBase {
        private readonly CameraFeatureVideo _video;
       
        protected CameraVideoBase(SXSeriesSensor sensor, CameraInformation cameraId, IEnumerable<PanoramaResolution> resolutions)
            : base(sensor, cameraId, resolutions) {
            // Created for every camera of this type; the CameraFeatureVideo constructor subscribes
            // it to the sensor's disconnect and connection-state events.
            _video = new CameraFeatureVideo(sensor, this);
        }

        internal void FireVideoEvent(byte[] image, ImgProperties2 cameraProperties, WhiteBalanceType whiteBalance) {
            _video.FireVideoEvent(image, cameraProperties, whiteBalance);
        }

        internal void StopVideo() {
            // Has an effect only if this camera owns the sensor's running video.
            _video.StopVideo();
        }

        protected override IEnumerable<ICameraFeature> Features {
            get {
                var features = base.Features.ToList();
                // Video is appended after the base and panorama features.
                features.Add(_video);
                return features;
            }
        }
    }
}
