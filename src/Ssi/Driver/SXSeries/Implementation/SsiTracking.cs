namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    using DriverCommon;
    using DriverCommon.Interfaces.TotalStation.Observations;
    using Sally.InstrumentManager;
    using TrackingMode = Interfaces.TotalStation.Measurements.TrackingMode;
    using Interfaces.TotalStation.Measurements;
    using Interfaces.TotalStation.Observations;
    using Interfaces.TotalStation.Targets;
    using Interfaces.TotalStation;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Provides the tracking interface to the instrument.
    /// </summary>
    internal class SsiTracking : SsiTrackingBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiTracking(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// Gets the supported tracking modes or speeds.
        /// </summary>
        /// <returns>The supported tracking modes or speeds.</returns>
        /// <exception cref="OperationFailureException">
        /// The operation failed with a problem related to the operation or instrument.
        /// </exception>
        public override IEnumerable<TrackingMode> ListSupportedTrackingModes()
        {
            yield return TrackingMode.ReflectorfulNormal;
            yield return TrackingMode.ReflectorfulFast;
            yield return TrackingMode.ReflectorfulFaster;
        }

        /// <summary>
        /// Check if the target is supported in the tracking mode provided.
        /// </summary>
        /// <param name="target">
        /// The target.
        /// </param>
        /// <returns>
        /// True if the target is supported, false otherwise.
        /// </returns>
        public override bool IsTargetSupported(ITarget target)
        {
            return IsTargetSupported(target, TrackingMode.ReflectorfulNormal);
        }

        /// <summary>
        /// Check if the target is supported in the tracking mode provided.
        /// </summary>
        /// <param name="target">
        /// The target.
        /// </param>
        /// <param name="speed">
        /// The tracking mode.
        /// </param>
        /// <returns>
        /// True if the target is supported, false otherwise.
        /// </returns>
        public override bool IsTargetSupported(ITarget target, TrackingMode speed)
        {
            // The mode is checked before the target, so an unsupported mode throws
            // ArgumentException even when the target is null.
            if (!IsSupported(speed))
            {
                throw new ArgumentException("Given Tracking mode is not supported.", nameof(speed));
            }

            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            // Any non-null target is accepted in any supported mode.
            return true;
        }

        /// <summary>
        /// Re-sends the current laser-pointer target when its laser is not off, so the pointer is
        /// restored after the tracking mode changes; for other target types nothing is sent.
        /// </summary>
        private void HandleLaser()
        {
            ITarget target = _sensor.GetInterface<ISsiTargets>(InterfaceTypeTotalStation.Target).GetTarget();
            if (target != null && target.TargetType == TargetType.LaserPointer)
            {
                // Need to re-send these when we return to fine tracking.
                if (((ILaserPointerAdvancedTarget)target).OperationMode != LaserPointerOperationMode.LaserOff)
                {
                    _sensor.Instrument.SetTarget(target);
                }  
            }
        }

        /// <summary>Start tracking at Normal speed.</summary>
        /// <exception cref="OperationFailureException">The operation failed with a problem related to the operation or instrument.</exception>
        public override void StartTracking()
        {
            StartTracking(TrackingMode.ReflectorfulNormal);
        }

        /// <summary>Start tracking at the specified speed.</summary>
        /// <param name="speed">The tracking speed.</param>
        /// <exception cref="OperationFailureException">The operation failed with a problem related to the operation or instrument.</exception>
        public override void StartTracking(TrackingMode speed)
        {
            // Target checks run before CommandBegin, so a missing or unsupported target throws
            // without opening a command.
            ITarget target = _sensor.GetInterface<ISsiTargets>(InterfaceTypeTotalStation.Target).GetTarget();
            if (target == null)
            {
                throw new NoTargetConfiguredException();
            }
            else if (!IsTargetSupported(target, speed))
            {
                throw new TargetNotSupportedException();
            }

            // Any tracking still running is stopped first, outside the command bracket, so a
            // restart at a new rate starts from a stopped instrument.
            _sensor.Instrument.StopTracking();
            _sensor.CommandBegin(nameof(StartTracking));
            try
            {
                TrackingState = TrackingState.Starting;
                _sensor.Instrument.StartSynchTracking(MapTrackingMode(speed));
                HandleLaser();
                TrackingState = TrackingState.Started;
            }
            catch (Exception ex)
            {
                TrackingState = TrackingState.Stopped;
                _sensor.LogAndThrowException(Logger.GetMethodName(nameof(StartTracking)), ex);
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }

        /// <summary>
        /// Normal and any unmapped mode fall back to 5 Hz; Fast maps to 10 Hz and Faster to 20 Hz.
        /// </summary>
        private TrackingRate MapTrackingMode(TrackingMode mode)
        {
            switch (mode)
            {
                case TrackingMode.ReflectorfulFast:
                    return TrackingRate.Frequency10Hz;
                case TrackingMode.ReflectorfulFaster:
                    return TrackingRate.Frequency20Hz;
                default:
                    return TrackingRate.Frequency5Hz;
            }
        }


        /// <summary>Stop tracking.</summary>
        /// <exception cref="OperationFailureException">The operation failed with a problem related to the operation or instrument.</exception>
        public override void StopTracking()
        {
            // Stop does not use CommandBegin/CommandEnd; it only checks that the sensor is
            // connected.
            _sensor.CheckConnected();

            try
            {
                TrackingState = TrackingState.Stopping;
                _sensor.Instrument.StopTracking();
                HandleLaser();
                TrackingState = TrackingState.Stopped;
            }
            catch (Exception ex)
            {
                // On failure the state goes back to Started; if LogAndThrowException rethrows, the
                // idle-tracking start below is skipped.
                TrackingState = TrackingState.Started;
                _sensor.LogAndThrowException(Logger.GetMethodName(nameof(StopTracking)), ex);
            }

            // Idle tracking is resumed once synchronous tracking has stopped.
            _sensor.Instrument.StartIdleTracking();
        }

        /// <summary>
        /// Only moves between the settled states, so a transition started by StartTracking or
        /// StopTracking is not overwritten.
        /// </summary>
        internal void UpdateTrackingState(bool tracking)
        {
            if (tracking && TrackingState == TrackingState.Stopped)
            {
                TrackingState = TrackingState.Started;
            }

            if (!tracking && TrackingState == TrackingState.Started)
            {
                TrackingState = TrackingState.Stopped;
            }
        }
        
        /// <summary>
        /// Observations are delivered only while tracking is Started; an out-of-range tilt still
        /// delivers the measurement, with an attached exception that flags only the tilt condition.
        /// </summary>
        internal void FireTrackingEvent(IObservationContainer measurement, bool tiltOutOfRange)
        { 
            if (TrackingState == TrackingState.Started)
            {
                TrackingObservationsEventArgs trackingEventArgs;
                if (tiltOutOfRange)
                {
                    var exception = new InvalidTrackingObservationsException(measurement, tiltOutOfRange, false, false, false);
                    trackingEventArgs = new TrackingObservationsEventArgs(measurement, exception);
                }
                else
                {
                    trackingEventArgs = new TrackingObservationsEventArgs(measurement, null);
                }
                OnNewTrackingObservations(trackingEventArgs);
            }
        }

    }
}
