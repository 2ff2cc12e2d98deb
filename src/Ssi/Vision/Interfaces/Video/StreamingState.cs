namespace Brimeto.Ssi.Interfaces.Vision.Video
{
    /// <summary>
    /// State of a camera's video stream.
    /// </summary>
    public enum StreamingState
    {
        /// <summary>No video is streamed.</summary>
        Stopped = 0,

        /// <summary>The stream is being started; first frames may already arrive.</summary>
        Starting = 1,

        /// <summary>Frames are streamed.</summary>
        Running = 2,

        /// <summary>The stream is being stopped.</summary>
        Stopping = 3,
    }
}
