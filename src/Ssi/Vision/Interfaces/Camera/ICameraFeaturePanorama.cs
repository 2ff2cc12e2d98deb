using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Panorama capture of a camera: the instrument turns over a frame and captures overlapping
    /// images, which arrive one by one as <see cref="PanoramaImageUpdate"/> events.
    /// </summary>
    public interface ICameraFeaturePanorama : ICameraFeature
    {
        /// <summary>
        /// Raised with every panorama image received.
        /// </summary>
        event EventHandler<PanoramaUpdateEventArgs> PanoramaImageUpdate;

        /// <summary>
        /// Raised when the progress estimate of the running panorama changes.
        /// </summary>
        event EventHandler<PanoramaStatusUpdateEventArgs> PanoramaStatusUpdate;

        /// <summary>
        /// Raised when a panorama ends, successfully or not.
        /// </summary>
        event EventHandler<PanoramaCompleteEventArgs> PanoramaComplete;

        /// <summary>
        /// Whether a panorama is running.
        /// </summary>
        PanoramaState State { get; }

        /// <summary>
        /// Error that ended the last panorama, or null.
        /// </summary>
        SsiException Exception { get; }

        /// <summary>
        /// Captures a panorama; returns when it is complete.
        /// </summary>
        void StartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters);

        /// <summary>
        /// Stops the running panorama; returns when it has ended.
        /// </summary>
        void StopPanorama();

        /// <summary>
        /// Estimates number of images and duration of a panorama with the given parameters.
        /// </summary>
        IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters);
    }
}
