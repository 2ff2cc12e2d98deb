namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// Whether tilt values are streamed as <see cref="ISsiTilt.TiltChanged"/> events.
    /// </summary>
    /// <remarks><see cref="Active"/> is the same value as <see cref="Started"/>.</remarks>
    public enum StreamingState
    {
        /// <summary>No tilt values are streamed.</summary>
        Stopped = 0,

        /// <summary>Streaming is being started.</summary>
        Starting = 1,

        /// <summary>Tilt values are streamed.</summary>
        Started = 2,

        /// <summary>Streaming is being stopped.</summary>
        Stopping = 3,

        /// <summary>Same as <see cref="Started"/>.</summary>
        Active = Started,
    }
}
