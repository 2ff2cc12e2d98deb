using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Video
{
    /// <summary>
    /// Base of an <see cref="ICameraFeatureVideo"/>: keeps the streaming state and raises the
    /// frame events; the driver runs the stream.
    /// </summary>
    public abstract class CameraFeatureVideoBase : ICameraFeatureVideo
    {
        private volatile StreamingState _videoStreamingState = StreamingState.Stopped;

        /// <inheritdoc />
        public event EventHandler<VideoStreamingUpdateEventArgs> VideoUpdate;

        /// <inheritdoc />
        public CameraFeatureType FeatureType
        {
            get { return CameraFeatureType.Video; }
        }

        /// <inheritdoc />
        public StreamingState VideoStreamingState
        {
            get { return _videoStreamingState; }
            protected set { _videoStreamingState = value; }
        }

        /// <inheritdoc />
        public abstract void StartVideo(IEnumerable<IVideoCaptureParameter> captureParameters);

        /// <inheritdoc />
        public abstract void ChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters);

        /// <inheritdoc />
        public abstract void StopVideo();

        /// <inheritdoc />
        public abstract IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes();

        /// <inheritdoc />
        public abstract bool IsSupported(CaptureParameterType captureParameterType);

        /// <inheritdoc />
        public abstract ICaptureParameter CreateCaptureParameter(CaptureParameterType type);

        /// <summary>
        /// Raises <see cref="VideoUpdate"/> with one frame.
        /// </summary>
        protected virtual void OnVideoUpdate(VideoStreamingUpdateEventArgs e)
        {
            VideoUpdate?.Invoke(this, e);
        }
    }
}
