using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Live video of a camera. Frames arrive as <see cref="VideoUpdate"/> events while the stream
    /// is running.
    /// </summary>
    public interface ICameraFeatureVideo : ICameraFeature
    {
        /// <summary>
        /// Raised for every video frame received.
        /// </summary>
        event EventHandler<VideoStreamingUpdateEventArgs> VideoUpdate;

        /// <summary>
        /// State of this camera's video stream.
        /// </summary>
        StreamingState VideoStreamingState { get; }

        /// <summary>
        /// Starts the video stream with the given parameters.
        /// </summary>
        void StartVideo(IEnumerable<IVideoCaptureParameter> captureParameters);

        /// <summary>
        /// Changes the parameters of the running video stream.
        /// </summary>
        void ChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters);

        /// <summary>
        /// Stops the video stream.
        /// </summary>
        void StopVideo();
    }
}
