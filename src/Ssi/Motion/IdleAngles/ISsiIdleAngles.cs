using System;

namespace Brimeto.Ssi.Interfaces.TotalStation
{
    /// <summary>
    /// Streams the instrument's current direction (the idle angles) while nothing else is measured.
    /// </summary>
    public interface ISsiIdleAngles : ISsiInterface
    {
        /// <summary>
        /// The streaming state; angles are delivered while it is <see cref="StreamingState.WaitExecuting"/>.
        /// </summary>
        StreamingState CurrentStreamingState { get; }

        /// <summary>
        /// Raised with each new direction while streaming.
        /// </summary>
        event EventHandler<IdleAnglesEventArgs> IdleAnglesChanged;

        /// <summary>
        /// Starts delivering <see cref="IdleAnglesChanged"/> events.
        /// </summary>
        void StartStreamingIdleAngles();

        /// <summary>
        /// Stops delivering <see cref="IdleAnglesChanged"/> events.
        /// </summary>
        void StopStreamingIdleAngles();

        /// <summary>
        /// Waits for and returns the current direction.
        /// </summary>
        SphericalAngles GetIdleAngles();
    }

    /// <summary>
    /// Streaming state of the idle angles.
    /// </summary>
    public enum StreamingState
    {
        /// <summary>Not streaming; no stream is set up.</summary>
        NoConnection = 0,

        /// <summary>A stream is set up but no angles are delivered yet.</summary>
        NoStreaming = 1,

        /// <summary>Streaming: angles are delivered.</summary>
        WaitExecuting = 2,

        /// <summary>A stop was requested and is being confirmed.</summary>
        WaitConfirmed = 3,
    }

    /// <summary>
    /// Carries a new direction of the instrument.
    /// </summary>
    public class IdleAnglesEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="angles">The direction in radians.</param>
        public IdleAnglesEventArgs(SphericalAngles angles)
        {
            Angles = angles;
        }

        /// <summary>
        /// The direction in radians.
        /// </summary>
        public SphericalAngles Angles { get; private set; }
    }
}
