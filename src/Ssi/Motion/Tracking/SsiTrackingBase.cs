using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.TotalStation.Measurements;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiTracking"/>: keeps the tracking state, answers the support
    /// query and raises <see cref="NewTrackingObservations"/>.
    /// </summary>
    public abstract class SsiTrackingBase : ISsiTracking
    {
        private volatile TrackingState _trackingState = TrackingState.Stopped;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.Tracking"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.Tracking; }
        }

        /// <summary>
        /// The state of tracking; it starts as <see cref="TrackingState.Stopped"/>.
        /// </summary>
        public TrackingState TrackingState
        {
            get { return _trackingState; }
            protected set { _trackingState = value; }
        }

        /// <inheritdoc />
        public event EventHandler<TrackingObservationsEventArgs> NewTrackingObservations;

        /// <inheritdoc />
        public bool IsSupported(TrackingMode trackingMode)
        {
            return ListSupportedTrackingModes().Contains(trackingMode);
        }

        /// <inheritdoc />
        public abstract IEnumerable<TrackingMode> ListSupportedTrackingModes();

        /// <inheritdoc />
        public abstract bool IsTargetSupported(ITarget target);

        /// <inheritdoc />
        public abstract bool IsTargetSupported(ITarget target, TrackingMode trackingMode);

        /// <inheritdoc />
        public abstract void StartTracking();

        /// <inheritdoc />
        public abstract void StartTracking(TrackingMode trackingMode);

        /// <inheritdoc />
        public abstract void StopTracking();

        /// <summary>
        /// Raises <see cref="NewTrackingObservations"/>.
        /// </summary>
        protected virtual void OnNewTrackingObservations(TrackingObservationsEventArgs e)
        {
            var handler = NewTrackingObservations;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
