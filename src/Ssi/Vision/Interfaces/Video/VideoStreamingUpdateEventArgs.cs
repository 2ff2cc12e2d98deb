using System;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Video
{
    /// <summary>
    /// Data of <see cref="Camera.ICameraFeatureVideo.VideoUpdate"/>: one video frame.
    /// </summary>
    public class VideoStreamingUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="capture"/> is null.</exception>
        public VideoStreamingUpdateEventArgs(ICapture capture)
        {
            Capture = capture ?? throw new ArgumentNullException(nameof(capture));
        }

        /// <summary>The frame with its properties.</summary>
        public ICapture Capture { get; }
    }
}
