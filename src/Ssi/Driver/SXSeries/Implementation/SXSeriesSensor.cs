/*
 * Exposes an SX series sensor's instrument through the common driver interfaces for accuracy
 * profiles, joystick turning, measurement, ppm correction, pressure and radio settings. Each class
 * keeps the SXSeriesSensor passed to its constructor and forwards work to that sensor's
 * Instrument. Calls that drive the instrument are wrapped in CommandBegin and CommandEnd, with
 * CommandEnd in a finally block, and errors are routed through LogAndThrowException. The joystick
 * and measurement classes track a state property that their own calls set and that
 * UpdateJoystickState and UpdateMeasureState bring back in line with what the instrument reports.
 */
namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Brimeto.Ssi.DriverCommon;
    using Brimeto.Ssi.DriverCommon.Core.Windows;
    using Brimeto.Ssi.DriverCommon.Interfaces;
    using Brimeto.Ssi.DriverCommon.Interfaces.InstrumentAccuracies;
    using Brimeto.Ssi.DriverCommon.Interfaces.Joystick;
    using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations;
    using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.RadioConfigurationTS;
    using Brimeto.Ssi.Interfaces.InstrumentAccuracies;
    using Brimeto.Ssi.Interfaces.Joystick;
    using Brimeto.Ssi.Interfaces.TotalStation;
    using Brimeto.Ssi.Interfaces.TotalStation.Observations;
    using Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS;
    using Brimeto.Ssi.Interfaces.TotalStation.Targets;

    /// <summary>
    /// Reads the instrument's accuracies once, in the constructor, for the four combinations of the
    /// two boolean flags and caches them under five profiles. Later lookups never query the
    /// instrument again, so the instrument must be reachable when this object is built.
    /// </summary>
    internal class SsiInstrumentAccuracies : SsiInstrumentAccuraciesBase
    {
        private readonly SXSeriesSensor _sensor;
        /// <summary>
        /// Holds exactly the five profiles added in the constructor; any other profile is
        /// unsupported here.
        /// </summary>
        private readonly Dictionary<InstrumentAccuracyProfile, IInstrumentAccuracy> _instrumentAccuracies;

        public SsiInstrumentAccuracies(SXSeriesSensor sensor)
        {
            _sensor = sensor;
            _instrumentAccuracies = new Dictionary<InstrumentAccuracyProfile, IInstrumentAccuracy>();

            // Each GetInstrumentAccuracies call overwrites these four variables, so every Add must
            // come right after its own call and before the next one.
            double dblAccAngle1, dblAccAngle2, dblAccDistance1, dblAccDistance2;
            _sensor.Instrument.GetInstrumentAccuracies(false, false, out dblAccAngle1, out dblAccAngle2, out dblAccDistance1, out dblAccDistance2);
            // Standard and Normal are built from the same (false, false) values, so both profiles
            // report identical accuracies.
            _instrumentAccuracies.Add(InstrumentAccuracyProfile.Standard, new InstrumentAccuracyTotalStation(dblAccAngle1, dblAccAngle2, dblAccDistance1, dblAccDistance2));
            _instrumentAccuracies.Add(InstrumentAccuracyProfile.Normal, new InstrumentAccuracyTotalStation(dblAccAngle1, dblAccAngle2, dblAccDistance1, dblAccDistance2));
            _sensor.Instrument.GetInstrumentAccuracies(false, true, out dblAccAngle1, out dblAccAngle2, out dblAccDistance1, out dblAccDistance2);
            _instrumentAccuracies.Add(InstrumentAccuracyProfile.HighPrecision, new InstrumentAccuracyTotalStation(dblAccAngle1, dblAccAngle2, dblAccDistance1, dblAccDistance2));
            _sensor.Instrument.GetInstrumentAccuracies(true, false, out dblAccAngle1, out dblAccAngle2, out dblAccDistance1, out dblAccDistance2);
            _instrumentAccuracies.Add(InstrumentAccuracyProfile.CentringAccuracy0,new InstrumentAccuracyTotalStation(dblAccAngle1, dblAccAngle2, dblAccDistance1, dblAccDistance2));
            _sensor.Instrument.GetInstrumentAccuracies(true, true, out dblAccAngle1, out dblAccAngle2, out dblAccDistance1, out dblAccDistance2);
            _instrumentAccuracies.Add(InstrumentAccuracyProfile.CentringAccuracy1, new InstrumentAccuracyTotalStation(dblAccAngle1, dblAccAngle2, dblAccDistance1, dblAccDistance2));
        }

        public override IInstrumentAccuracy GetAccuracy()
        {
            return GetAccuracyFromProfile(InstrumentAccuracyProfile.Standard);
        }

        /// <summary>
        /// Returns the dictionary keys lazily, without a connection check.
        /// </summary>
        public override IEnumerable<InstrumentAccuracyProfile> ListSupportedProfile()
        {
            return _instrumentAccuracies.Select(x => x.Key);
        }

        public override bool IsSupported(InstrumentAccuracyProfile profile)
        {
            // Matches by key, like ContainsKey, and unlike GetAccuracyFromProfile it does not
            // check the connection.
            return _instrumentAccuracies.Where(x => x.Key == profile).Any();
        }

        public override IInstrumentAccuracy GetAccuracyFromProfile(InstrumentAccuracyProfile profile)
        {
            // The connection is checked even though the values come from the cache, so lookups
            // fail while disconnected.
            _sensor.CheckConnected();
            var matches = _instrumentAccuracies.Where(x => x.Key == profile);
            // An unsupported profile yields null rather than an exception.
            return matches.Any() ? matches.First().Value : null;
        }
    }

    internal class SsiJoystick : SsiJoystickBase
    {
        private readonly SXSeriesSensor _sensor;
        
        public SsiJoystick(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// Lists the two turn types that CreateTurn's switch can build.
        /// </summary>
        public override IEnumerable<JoystickTurnType> ListSupportedTurnTypes()
        {
            yield return JoystickTurnType.PresetDirection;
            yield return JoystickTurnType.VariableDirection;
        }

        public override IJoystickTurn CreateTurn(JoystickTurnType turnType)
        {
            if (!IsSupported(turnType))
            {
                throw new ArgumentException("Unsupported turn type. Use ListAllTurnTypes() to get supported types.", "turnType");
            }
            switch (turnType)
            {
                case JoystickTurnType.VariableDirection:
                    // Both turn kinds are created with the instrument's maximum horizontal
                    // joystick speed limit.
                    return new DriverCommon.Interfaces.Joystick.JoystickTurnVariableDirection(_sensor.Instrument.HorizontalJoystickSpeedLimitMax);
                case JoystickTurnType.PresetDirection:
                    return new DriverCommon.Interfaces.Joystick.JoystickTurnPresetDirection(_sensor.Instrument.HorizontalJoystickSpeedLimitMax);
                default:
                    // Reached only if IsSupported accepts a type that the switch does not handle.
                    throw new ArgumentOutOfRangeException(turnType.ToString());
            }
        }

        public override void StartJoystick(IJoystickTurn turn)
        {
            if (turn == null)
            {
                throw new ArgumentNullException("turn");
            }
            if (!IsSupported(turn.Type))
            {
                throw new ArgumentException("Unsupported turn parameter", "turn");
            }            
            
            // CommandBegin is called before the try block, so if it throws, the finally block does
            // not run and CommandEnd is not called.
            _sensor.CommandBegin("StartJoystick");

            try
            {
                // MapJoystickTurnToDirection fills these from the turn, given whether the
                // instrument is currently in face 1, so the face is read again on every start.
                double turnRHAngle;
                double turnVAngle;

                //Map the IJoystickTurn to turnRHAngle and turnVAngle first
                MapJoystickTurnToDirection(turn, _sensor.Instrument.IsInstrumentInFace1(), out turnRHAngle, out turnVAngle);

                // Starting is set before the instrument call, and Running only once JoystickTurn
                // has returned without throwing.
                TurningState = TurningState.Starting;
                //Then the API will set the desired angle speed for autorotation
                _sensor.Instrument.JoystickTurn(turnRHAngle, turnVAngle);

                TurningState = TurningState.Running;
            }
            catch (NotConnectedException ex)
            {
                // Both catch branches mark the turn Failed before rethrowing. Failed also marks
                // the idle state, because a successful StopJoystick ends in Failed as well.
                TurningState = TurningState.Failed;
                _sensor.LogAndThrowException(Logger.GetMethodName(), ex, String.Empty, String.Empty);
            }
            catch (Exception ex)
            {
                TurningState = TurningState.Failed;
                _sensor.LogAndThrowException(Logger.GetMethodName(), ex, String.Empty, String.Empty);
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }

        /// <summary>
        /// Brings TurningState in line with the instrument's running flag. A true flag forces
        /// Running and a false flag forces Failed, so an in-between Starting or Stopping state is
        /// overwritten too. For example, a false report while Stopping sets Failed.
        /// </summary>
        internal void UpdateJoystickState(bool joystickRunning)
        {
            if (joystickRunning && TurningState != TurningState.Running)
            {
                TurningState = TurningState.Running;
            }
            if (!joystickRunning && TurningState != TurningState.Failed)
            {
                TurningState = TurningState.Failed;
            }
        }

        public override void StopJoystick()
        {
            _sensor.CommandBegin("StopJoystick");

            try
            {
                // A Failed state means nothing is turning, so the else branch calls
                // StopJoystickWithoutTimeout. Any other state, including Starting, uses
                // StopJoystick.
                bool stopTurningIfRunning = TurningState != TurningState.Failed;
                TurningState = TurningState.Stopping;

                if (stopTurningIfRunning)
                {
                    _sensor.Instrument.StopJoystick();
                }
                else
                {
                    _sensor.Instrument.StopJoystickWithoutTimeout();
                }
                // Failed after a successful stop means the joystick is idle.
                TurningState = TurningState.Failed;
            }
            catch (NotConnectedException ex)
            {
                TurningState = TurningState.Failed;
                _sensor.LogAndThrowException(Logger.GetMethodName(), ex, String.Empty, String.Empty);
            }
            catch (Exception ex)
            {
                // On a general error the state is set to Running, so a later StopJoystick reads
                // Running, which is not Failed, and calls StopJoystick again. A lost connection
                // instead sets Failed.
                TurningState = TurningState.Running;
                _sensor.LogAndThrowException(Logger.GetMethodName(), ex, String.Empty, String.Empty);
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }
    }

    internal class SsiMeasurement : SsiMeasurementBase
    {
        private readonly SXSeriesSensor _sensor;

        internal SsiMeasurement(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// Lists the two measurement types that Measure accepts.
        /// </summary>
        public override IEnumerable<MeasurementType> ListSupportedMeasurementTypes()
        {
            yield return MeasurementType.StandardBackSight;
            yield return MeasurementType.DefaultMeasurement;
        }

        /// <summary>
        /// Because this is an iterator, the ArgumentException for another type is thrown only when
        /// the result is enumerated, not when the method is called.
        /// </summary>
        public override IEnumerable<MeasurementParameterType> ListSupportedMeasurementParameterTypes(MeasurementType measurementType)
        {
            if (measurementType == MeasurementType.StandardBackSight)
            {
                yield return MeasurementParameterType.MeasurementParameterDirectionalPrecision;
            }
            else if (measurementType == MeasurementType.DefaultMeasurement)
            {
                yield return MeasurementParameterType.MeasurementParameterDistancePrecision;
                yield return MeasurementParameterType.MeasurementParameterDirectionalPrecision;
            }
            else
            {
                throw new ArgumentException("Unsupported measurement type.", "measurementType");
            }
        }

        public override IMeasurementParameter CreateMeasurementParameter(MeasurementParameterType measurementParameterType)
        {
            switch (measurementParameterType)
            {
                case MeasurementParameterType.MeasurementParameterDistancePrecision:
                    // The parameter starts at the instrument's current distance precision,
                    // together with the constants 0.0001 and 0.1. The directional parameter below
                    // uses 0 and 0.1.
                    return new MeasurementParameterDistancePrecision(_sensor.Instrument.GetCurrentDistancePrecision(), 0.0001, 0.1);
                case MeasurementParameterType.MeasurementParameterDirectionalPrecision:
                    return new MeasurementParameterDirectionalPrecision(_sensor.Instrument.GetCurrentDirectionalPrecision(), 0, 0.1);
                default:
                    throw new ArgumentException("Unsupported measurement parameter type.", "measurementParameterType");
            }
        }

        /// <summary>
        /// Cancellation is a flag plus a stop request. Measure reads the flag once the instrument
        /// call returns and turns it into an OperationCanceledException.
        /// </summary>
        public override void CancelMeasure()
        {
            _sensor.CheckConnected();
            // The flag is set before StopMeasurement, so it is already visible when a blocked
            // Measure call returns.
            MeasurementState = MeasurementState.CancellationRequested;
            _sensor.Instrument.StopMeasurement();
        }

        public override IObservationContainer Measure(MeasurementSettings measurementSettings)
        {
            if (measurementSettings == null)
            {
                throw new ArgumentNullException("measurementSettings");
            }
            if (measurementSettings.MeasurementType != MeasurementType.DefaultMeasurement && measurementSettings.MeasurementType != MeasurementType.StandardBackSight)
            {
                throw new ArgumentException("Invalid measurement type.", "measurementSettings");
            }
            // Measure has already checked the type, so enumerating this list cannot hit the
            // iterator's exception.
            var availableParameterTypes = ListSupportedMeasurementParameterTypes(measurementSettings.MeasurementType);
            // For example, a StandardBackSight request that carries a distance precision parameter
            // is rejected here, because backsight lists only directional precision.
            if (measurementSettings.MeasurementParameters.Any(p => !availableParameterTypes.Contains(p.Type)))
            {
                throw new ArgumentException("Measurement settings contain parameters which are not in the list of supported types.", "measurementSettings");
            }

            // A configured target is required only for DefaultMeasurement; a backsight runs
            // without one.
            if (_sensor.GetInterface<ISsiTargets>(InterfaceTypeTotalStation.Target).GetTarget() == null && measurementSettings.MeasurementType == MeasurementType.DefaultMeasurement)
            {
                throw new NoTargetConfiguredException();
            }

            var precisionParameter = measurementSettings.MeasurementParameters.OfType<IMeasurementParameterDistancePrecision>().FirstOrDefault();
            var directionalParameter = measurementSettings.MeasurementParameters.OfType<IMeasurementParameterDirectionalPrecision>().FirstOrDefault();
            // A missing parameter is sent as 0.0. If several parameters share a type, only the
            // first one is used.
            double requestedPrecisionDistance = precisionParameter == null ? 0.0 : precisionParameter.StandardDeviation;
            double requestedPrecisionDirectional = directionalParameter == null ? 0.0 : directionalParameter.StandardDeviation;

            _sensor.CommandBegin("Measure");
            try
            {
                MeasurementState = MeasurementState.Measuring;
                // The first argument is true only for DefaultMeasurement and false for
                // StandardBackSight.
                var result = _sensor.Instrument.Measure(measurementSettings.MeasurementType == MeasurementType.DefaultMeasurement, requestedPrecisionDistance, requestedPrecisionDirectional);
                // The OperationCanceledException thrown here is caught by the handler below and
                // passed through LogAndThrowException like any other error.
                if (MeasurementState == MeasurementState.CancellationRequested)
                {
                    throw new OperationCanceledException("Measurement has been canceled");
                }
                return result;
            }
            catch (Exception ex)
            {
                // The return null after the finally block is reached only if LogAndThrowException
                // returns without throwing.
                _sensor.LogAndThrowException(Logger.GetMethodName(), ex, String.Empty, String.Empty);
            }
            finally
            {
                _sensor.CommandEnd();
                // This runs after every call, successful or not, so MeasurementState is Measuring
                // only while a Measure call is inside the instrument call. UpdateMeasureState
                // relies on that.
                MeasurementState = MeasurementState.Failed;
            }
            return null;
        }

        /// <summary>
        /// Called with the instrument's running flag. If the instrument has stopped but a Measure
        /// call is still inside the instrument call, the last result is fired again so that the
        /// waiting Measure can finish.
        /// </summary>
        public void UpdateMeasureState(bool measurementRunning)
        {
            // Get result of the last measurement if the infrastructure didn't take them from the instrument
            if (!measurementRunning && MeasurementState == MeasurementState.Measuring)
            {
                _sensor.Instrument.FireLastMeasurementResult();
            }
        }
    }

    /// <summary>
    /// Both properties check the connection and then read the value live from the instrument, with
    /// no caching.
    /// </summary>
    internal class SsiPpmCorrectionParameter : SsiPpmCorrectionParameterBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiPpmCorrectionParameter(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        public override double CarrierWaveLength
        {
            get
            {
                _sensor.CheckConnected();
                return _sensor.Instrument.CarrierWaveLength;
            }
        }

        public override double RefractiveIndex
        {
            get
            {
                _sensor.CheckConnected();
                return _sensor.Instrument.RefractiveIndex;
            }
        }
    }

    /// <summary>
    /// Checks the connection and then reads the pressure live from the instrument.
    /// </summary>
    internal class SsiPressure : SsiPressureBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiPressure(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        public override double GetPressure()
        {
            _sensor.CheckConnected();
            return _sensor.Instrument.GetPressure();
        }
    }

    /// <summary>
    /// Supports only ModeBasic. Reads return a new configuration filled with the instrument's
    /// channel and network id, and writes send those two values back to the instrument.
    /// </summary>
    internal class SsiRadioConfiguration : SsiRadioConfigurationTSBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiRadioConfiguration(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        public override IEnumerable<RadioMode> ListSupportedRadioModes()
        {
            yield return RadioMode.ModeBasic;
        }

        private static IRadioConfigurationTS CreateRadioConfigurationInternal(RadioMode mode)
        {
            switch (mode)
            {
                case RadioMode.ModeBasic:
                    // A new object is built on every call, so GetRadioConfiguration can set the
                    // channel and network id on it without affecting configurations handed out
                    // earlier.
                    return new RadioConfiguration(mode, 0, 63, 0, 255,1,1);
                default:
                    throw new ArgumentException("mode");
            }
        }

        public override IRadioConfigurationTS CreateRadioConfiguration(RadioMode mode)
        {
            // Unsupported modes are rejected here with a descriptive message before the internal
            // switch is reached.
            if (!IsSupported(mode))
            {
                throw new ArgumentException("Given Radio mode is not supported.", "mode");
            }
            return CreateRadioConfigurationInternal(mode);
        }

        public override IRadioConfigurationTS GetRadioConfiguration()
        {
            _sensor.CommandBegin("GetRadioConfiguration");
            try
            {
                int channel, networkId;
                // Only the channel and network id are read from the instrument; the mode of the
                // result is always ModeBasic.
                _sensor.Instrument.GetRadioSettings(out channel, out networkId);
                var configuration = CreateRadioConfigurationInternal(RadioMode.ModeBasic);
                configuration.Channel = channel;
                configuration.NetworkId = networkId;
                return configuration;
            }
            catch (Exception ex)
            {
                // Any failure, including one inside CreateRadioConfigurationInternal, is wrapped
                // in a SensorException that keeps the original as its inner exception.
                _sensor.LogAndThrowException(Logger.GetMethodName(), new SensorException("Failed to get radio configuration.", ex), String.Empty, String.Empty);
            }
            finally
            {
                _sensor.CommandEnd();
            }
            return null;
        }

        public override void SetRadioConfiguration(IRadioConfigurationTS radioConfiguration)
        {
            if (radioConfiguration == null)
            {
                throw new ArgumentNullException("radioConfiguration");
            }
            // Only negative values are rejected here; no upper limit is checked before the values
            // are sent to the instrument.
            if (radioConfiguration.Channel < 0)
            {
                throw new ArgumentOutOfRangeException("Channel must not be smaller than zero.", "radioConfiguration");
            }
            if (radioConfiguration.NetworkId < 0)
            {
                throw new ArgumentOutOfRangeException("NetworkId must not be smaller than zero.", "radioConfiguration");
            }

            _sensor.CommandBegin("SetRadioConfiguration");
            try
            {
                // Only the channel and network id are sent; the configuration's mode and other
                // settings are not passed to the instrument.
                _sensor.Instrument.SetRadioSettings(radioConfiguration.Channel, radioConfiguration.NetworkId);
            }
            catch (Exception ex)
            {
                _sensor.LogAndThrowException(Logger.GetMethodName(), new SensorException("Failed to set radio configuration.", ex), String.Empty, String.Empty);
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }
    }
}
