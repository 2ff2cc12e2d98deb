using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// Reads the instrument's level sensor, once or as a stream of events.
    /// </summary>
    public interface ISsiTilt : ISsiInterface
    {
        /// <summary>
        /// Raised with each new tilt reading while streaming is <see cref="StreamingState.Started"/>.
        /// </summary>
        event EventHandler<TiltChangedEventArgs> TiltChanged;

        /// <summary>
        /// Raised when the state of the tilt sensor changes, whether streaming or not.
        /// </summary>
        event EventHandler<TiltStateChangedEventArgs> TiltStateChanged;

        /// <summary>
        /// Gets whether tilt values are streamed.
        /// </summary>
        StreamingState StreamingState { get; }

        /// <summary>
        /// Lists the tilt states the instrument can report.
        /// </summary>
        IEnumerable<TiltState> ListSupportedTiltStates();

        /// <summary>
        /// Reads the tilt of the instrument once.
        /// </summary>
        LevelTilt GetTilt();

        /// <summary>
        /// Starts streaming tilt values as <see cref="TiltChanged"/> events.
        /// </summary>
        void StartStreamingTiltValues();

        /// <summary>
        /// Stops streaming tilt values.
        /// </summary>
        void StopStreamingTiltValues();
    }
}
