namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    using DriverCommon;
    using Sally.InstrumentManager;
    using Interfaces;
    using Interfaces.Tilt;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Provides the tilt interface to the instrument.
    /// </summary>
    internal class SsiTilt : DriverCommon.Interfaces.Tilt.SsiTiltBase
    {
        private readonly SXSeriesSensor _sensor;
        private LevelTilt _lastLevelTilt;

        public SsiTilt(SXSeriesSensor sensor)
        {
            _sensor = sensor;
            // Seed value so the first FireTiltEvent has a previous state to compare against; a
            // first event with any state other than DualAxesSensorOn raises TiltStateChanged.
            _lastLevelTilt = new LevelTilt(TiltState.DualAxesSensorOn, 0, 0);
        }

        /// <summary>
        /// Get the list of tilt states that are supported by the instrument.
        /// </summary>
        /// <returns>The list of supported tilt states.</returns>
        public override IEnumerable<TiltState> ListSupportedTiltStates()
        {
            yield return TiltState.NoSensor;
            yield return TiltState.SingleAxisSensor;
            yield return TiltState.DualAxesSensorOn;
            yield return TiltState.SensorIsNotLevel;
        }

        /// <summary>
        /// Read the tilt of the instrument.
        /// </summary>
        /// <returns>The level tilt.</returns>
        /// <exception cref="OperationFailureException">
        /// The operation failed with a problem related to the operation or instrument.
        /// </exception>
        public override LevelTilt GetTilt()
        {
            _sensor.CommandBegin(nameof(GetTilt));
            try
            {
                // A one-off read needs the instrument's tilt stream running, so it is started here
                // and stopped again afterwards; if streaming is already on, it is left running
                // untouched.
                bool streaming = StreamingState == StreamingState.Started;
                if (!streaming)
                {
                    _sensor.Instrument.StartTilt();
                }
                var tilt = _sensor.Instrument.WaitForTilt();

                // If WaitForTilt throws, this stop is skipped and the instrument's tilt stream
                // stays running while StreamingState still reads as not started.
                if (!streaming)
                {
                    _sensor.Instrument.StopTilt();
                }
                return SXSeriesInstrument.Map(tilt);
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }

        /// <summary>
        /// Enables the tilt events.
        /// </summary>
        /// <exception cref="OperationFailureException">
        /// The operation failed with a problem related to the operation or instrument.
        /// </exception>
        public override void StartStreamingTiltValues()
        {
            _sensor.CommandBegin(nameof(StartStreamingTiltValues));
            try
            {
                // Starting only from Stopped makes a repeated call a no-op; a call while Starting
                // or Stopping is also ignored.
                if (StreamingState == StreamingState.Stopped)
                {
                    StreamingState = StreamingState.Starting;
                    _sensor.Instrument.StartTilt();
                    StreamingState = StreamingState.Started;
                }
            }
            catch(Exception ex)
            {
                // On failure the state falls back to Stopped so a later StartStreamingTiltValues
                // call can try again.
                StreamingState = StreamingState.Stopped;
                _sensor.LogAndThrowException(
                    Logger.GetMethodName(nameof(StartStreamingTiltValues)),
                    new SsiException("Start streaming tilt values failed.", ex));
            }
            finally
            {
                _sensor.CommandEnd();
            }
            
        }

        /// <summary>
        /// Disables the tilt events.
        /// </summary>
        /// <exception cref="OperationFailureException">
        /// The operation failed with a problem related to the operation or instrument.
        /// </exception>
        public override void StopStreamingTiltValues()
        {
            _sensor.CommandBegin(nameof(StopStreamingTiltValues));
            try
            {
                // Unlike start, stop is sent to the instrument whatever the current state is.
                StreamingState = StreamingState.Stopping;
                _sensor.Instrument.StopTilt();
                StreamingState = StreamingState.Stopped;
            }
            catch(Exception ex)
            {
                // On failure the state is put back to Started, on the assumption that the stream
                // is still running.
                StreamingState = StreamingState.Started;
                _sensor.LogAndThrowException(
                    Logger.GetMethodName(nameof(StopStreamingTiltValues)),
                    new SsiException("Stop streaming tilt values failed.", ex));
            }
            finally
            {
                _sensor.CommandEnd();
            }
            
        }

        /// <summary>
        /// Syncs the state with what the instrument reports, and only between the settled states;
        /// Starting and Stopping are left alone so an update cannot overwrite a command in
        /// progress.
        /// </summary>
        internal void UpdateTiltState(bool tiltRunning)
        {
            if (tiltRunning && StreamingState == StreamingState.Stopped)
            {
                StreamingState = StreamingState.Started;
            }

            if (!tiltRunning && StreamingState == StreamingState.Started)
            {
                StreamingState = StreamingState.Stopped;
            }
        }

        internal void FireTiltEvent(TiltState state, double trunnion, double sighting)
        {
            // The state comparison uses the previous reading, so it must happen before
            // _lastLevelTilt is replaced.
            var stateChanged = (_lastLevelTilt != null && _lastLevelTilt.State != state);

            _lastLevelTilt = new LevelTilt(state, trunnion, sighting);
            // Readings are always stored, but TiltChanged is raised only while streaming; a state
            // change is reported even when streaming is off.
            if (StreamingState == StreamingState.Started)
            {
                OnTiltChanged(new TiltChangedEventArgs(_lastLevelTilt));
            }
            if (stateChanged)
            {
                OnTiltStateChanged(new TiltStateChangedEventArgs(state));
            }
        }
    }
}
