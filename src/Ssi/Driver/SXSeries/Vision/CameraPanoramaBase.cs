/*
 * Adds an optional panorama feature to a camera and forwards the sensor's panorama events to it,
 * ignoring them when no panorama feature exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brimeto.Sally.Panorama;
using PanoramaResolution = Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Driver.SXSeries.Vision {
    internal abstract class CameraPanoramaBase : CameraBase {
        private readonly CameraFeaturePanorama _panorama;
        private readonly bool _supportsPanorama;

        protected CameraPanoramaBase(SXSeriesSensor sensor, CameraInformation cameraId, IEnumerable<PanoramaResolution> resolutions)
            : base(sensor, cameraId) {
            var arrayResolutions = resolutions as PanoramaResolution[];
            
            // Panorama is offered only if the instrument supports it and at least one resolution
            // is given. The instrument check comes first, so Any runs only on instruments that
            // support panorama.
            _supportsPanorama = sensor.Instrument.SupportsPanorama() && arrayResolutions.Any();

            if (_supportsPanorama) {
                _panorama = new CameraFeaturePanorama(sensor, this, arrayResolutions);
            }
        }

        /// <summary>
        /// Completion is forwarded in any panorama state, while the status and capture calls below
        /// are forwarded only while the panorama is Running.
        /// </summary>
        internal void FirePanoramaComplete(SsiException exception) {
            if (_panorama != null) {
                _panorama.FirePanoramaComplete(exception);
            }
        }

        internal void FirePanoramaStatusUpdate(PanoramaUpdate_Event update) {
            if (_panorama != null && _panorama.State == PanoramaState.Running) {
                _panorama.FirePanoramaStatusUpdate(update);
            }
        }

        internal void FirePanoramaCapture(PanoramaUpdate_Event update, Stream stream) {
            if (_panorama != null && _panorama.State == PanoramaState.Running) {
                // The camera's Properties are attached to each captured panorama image.
                _panorama.FirePanoramaCapture(stream, Properties, update);
            }
        }

        protected override IEnumerable<ICameraFeature> Features {
            get {
                var features = base.Features.ToList();
                // The panorama feature is appended to the base features only when it was created.
                if (_supportsPanorama) {
                    features.Add(_panorama);
                }
                return features;
            }
        } 
    }
}
