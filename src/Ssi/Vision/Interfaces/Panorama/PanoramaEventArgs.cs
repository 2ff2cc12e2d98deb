using System;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Data of <see cref="Camera.ICameraFeaturePanorama.PanoramaImageUpdate"/>: one image of the
    /// panorama.
    /// </summary>
    public class PanoramaUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="capture"/> is null.</exception>
        public PanoramaUpdateEventArgs(ICapture capture, int imageNumber)
        {
            Capture = capture ?? throw new ArgumentNullException(nameof(capture));
            ImageNumber = imageNumber;
        }

        /// <summary>The image with its properties.</summary>
        public ICapture Capture { get; }

        /// <summary>Number of the image within the panorama.</summary>
        public int ImageNumber { get; }
    }

    /// <summary>
    /// Data of <see cref="Camera.ICameraFeaturePanorama.PanoramaStatusUpdate"/>: the progress of
    /// the running panorama.
    /// </summary>
    public class PanoramaStatusUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="estimate"/> is null.</exception>
        public PanoramaStatusUpdateEventArgs(IPanoramaEstimate estimate)
        {
            Estimate = estimate ?? throw new ArgumentNullException(nameof(estimate));
        }

        /// <summary>Images captured and time left.</summary>
        public IPanoramaEstimate Estimate { get; }
    }

    /// <summary>
    /// Data of <see cref="Camera.ICameraFeaturePanorama.PanoramaComplete"/>.
    /// </summary>
    public class PanoramaCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="exception">The error that ended the panorama, or null if it completed.</param>
        public PanoramaCompleteEventArgs(SsiException exception)
        {
            Exception = exception;
        }

        /// <summary>The error that ended the panorama, or null if it completed.</summary>
        public SsiException Exception { get; }
    }
}
