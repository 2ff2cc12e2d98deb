using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Interfaces.TotalStation.Measurements
{
    /// <summary>
    /// Measures continuously to the active target and delivers each result as an event.
    /// </summary>
    public interface ISsiTracking : ISsiInterface
    {
        /// <summary>
        /// The state of tracking.
        /// </summary>
        TrackingState TrackingState { get; }

        /// <summary>
        /// Raised with each new set of observations while tracking is started.
        /// </summary>
        event EventHandler<TrackingObservationsEventArgs> NewTrackingObservations;

        /// <summary>
        /// Lists the tracking modes (speeds) the instrument supports.
        /// </summary>
        IEnumerable<TrackingMode> ListSupportedTrackingModes();

        /// <summary>
        /// Whether the instrument supports the given tracking mode.
        /// </summary>
        bool IsSupported(TrackingMode trackingMode);

        /// <summary>
        /// Whether the target can be tracked in the default mode.
        /// </summary>
        bool IsTargetSupported(ITarget target);

        /// <summary>
        /// Whether the target can be tracked in the given mode.
        /// </summary>
        bool IsTargetSupported(ITarget target, TrackingMode trackingMode);

        /// <summary>
        /// Starts tracking in the default mode.
        /// </summary>
        void StartTracking();

        /// <summary>
        /// Starts tracking in the given mode.
        /// </summary>
        void StartTracking(TrackingMode trackingMode);

        /// <summary>
        /// Stops tracking.
        /// </summary>
        void StopTracking();
    }

    /// <summary>
    /// Tracking modes: how often a reflector (prism) is measured.
    /// </summary>
    public enum TrackingMode
    {
        /// <summary>Normal rate (5 Hz).</summary>
        ReflectorfulNormal = 0,

        /// <summary>Fast rate (10 Hz).</summary>
        ReflectorfulFast = 1,

        /// <summary>Fastest rate (20 Hz).</summary>
        ReflectorfulFaster = 2,
    }

    /// <summary>
    /// State of tracking.
    /// </summary>
    public enum TrackingState
    {
        /// <summary>Not tracking.</summary>
        Stopped = 0,

        /// <summary>Tracking is being started.</summary>
        Starting = 1,

        /// <summary>Tracking; observations are delivered.</summary>
        Started = 2,

        /// <summary>Tracking is being stopped.</summary>
        Stopping = 3,
    }

    /// <summary>
    /// Carries the observations of one tracking measurement and, when they are not valid, the
    /// exception that says why.
    /// </summary>
    public class TrackingObservationsEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="observations">The observations.</param>
        /// <param name="exception">Why the observations are invalid, or null when they are valid.</param>
        public TrackingObservationsEventArgs(IObservationContainer observations, SsiException exception)
        {
            Observations = observations;
            Exception = exception;
        }

        /// <summary>
        /// The observations.
        /// </summary>
        public IObservationContainer Observations { get; private set; }

        /// <summary>
        /// Why the observations are invalid (e.g. <see cref="InvalidTrackingObservationsException"/>),
        /// or null when they are valid.
        /// </summary>
        public SsiException Exception { get; private set; }
    }
}
