using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    internal class SsiServo : SsiServoBase
    {
        private readonly SXSeriesSensor _sensor;

        public SsiServo(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// No turn-to features exist for this servo, consistent with the empty feature list below.
        /// </summary>
        public override ITurnToFeature CreateTurnToFeature(TurnToFeatureType turnToFeatureType)
        {
            throw new ArgumentException("CreateTurnToFeature is not supported.", "turnToFeatureType");
        }

        public override void TurnTo(ITurnToParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            DoTurnTo(parameter);
        }

        /// <summary>
        /// Update the state.
        /// </summary>
        internal void UpdateServoState(bool servoRunning)
        {
            if (servoRunning && TurnToState != TurnToState.Moving)
            {
                TurnToState = TurnToState.Moving;
            }

            if (!servoRunning && TurnToState != TurnToState.Idle)
            {
                TurnToState = TurnToState.Idle;
            }
        }

        /// <summary>
        /// Rotate the instrument to the given turn to parameter with the given settings.
        /// </summary>
        /// <param name="turnToSettings">Basic settings for the turn to operation.</param>
        public override void TurnTo(TurnToSettings turnToSettings)
        {
            if (turnToSettings == null)
            {
                throw new ArgumentNullException("turnToSettings");
            }

            var parameter = turnToSettings.Parameter;

            if (parameter != null)
            {
                DoTurnTo(parameter);
            }
            else
            {
                throw new ArgumentException("Unsupported ITurnToParameter.", "turnToSettings");
            }        
        }

        public override void CancelTurnTo()
        {
            _sensor.CheckConnected();

            _sensor.Instrument.StopPositioning();
        }

        /// <summary>
        /// The state is Moving only for the duration of the blocking device call and is reset to
        /// Idle even on failure. An unknown parameter type is logged and rethrown through
        /// LogAndThrowException.
        /// </summary>
        private void DoTurnTo(ITurnToParameter parameter)
        {
            _sensor.CommandBegin("TurnTo");

            try
            {
                TurnToState = TurnToState.Moving;               
                switch (parameter.Type)
                {
                    case TurnToParameterType.Angles:
                       _sensor.Instrument.TurnTo(((ITurnToParameterAngle)parameter).Angles);
                        break;
                    case TurnToParameterType.HorizontalAngle:
                       _sensor.Instrument.TurnToHa(((ITurnToParameterHorizontalAngle)parameter).HorizontalAngle);
                        break;                    
                    case TurnToParameterType.VerticalAngle:
                       _sensor.Instrument.TurnToVa(((ITurnToParameterVerticalAngle)parameter).VerticalAngle);
                        break;
                    default:
                        throw new ArgumentException("Unsupported ITurnToParameter.", "parameter");
                }
            }
            catch (Exception e)
            {
                _sensor.LogAndThrowException(Logger.GetMethodName(), e);
            }
            finally
            {
                TurnToState = TurnToState.Idle;
                _sensor.CommandEnd();
            }
        }

        /// <summary>
        /// Get the turn to parameter types which are supported by the servo.
        /// </summary>
        /// <returns>An array with turn to parameter types which are supported.
        /// </returns>
        public override IEnumerable<TurnToParameterType> ListSupportedTurnToParameterTypes()
        {
            yield return TurnToParameterType.Angles;
            yield return TurnToParameterType.HorizontalAngle;
            yield return TurnToParameterType.VerticalAngle;
        }

        /// <summary>
        /// Lists all features of the given ONE_OF_THEM turn to parameter type.
        /// </summary>
        /// <param name="turnToParameterType">The turn to parameter type which is requested
        /// for a list of features.
        /// </param>
        /// <returns>The list of features for the turn to parameter type ONE_OF_THEM.
        /// </returns>
        public override IEnumerable<TurnToFeatureType> ListSupportedTurnToFeatureTypes(TurnToParameterType turnToParameterType)
        {
            yield break;
        }

        /// <summary>
        /// Creates and specializes a turn to parameter of the given ONE_OF_THEM turn to parameter type.
        /// </summary>
        /// <param name="turnToParameterType">The ONE_OF_THEM turn to parameter
        /// type to create. The turn to parameter type has to be supported by the servo.
        /// </param>
        /// <returns> The servo specific turn to parameter for the parameter type ONE_OF_THEM with
        /// default initialization values.
        /// </returns>
        public override ITurnToParameter CreateTurnToParameter(TurnToParameterType turnToParameterType)
        {
            if (turnToParameterType == TurnToParameterType.Angles)
            {
                // Angle parameters take the instrument's vertical limits for both faces, F1 and
                // F2.
                return new TurnToParameterAngle(_sensor.Instrument.VerticalAngleLimitMinF1, _sensor.Instrument.VerticalAngleLimitMaxF1,
                                                _sensor.Instrument.VerticalAngleLimitMinF2, _sensor.Instrument.VerticalAngleLimitMaxF2);
            }
            if (turnToParameterType == TurnToParameterType.HorizontalAngle)
            {
                return new TurnToParameterHorizontalAngle();
            }
            if (turnToParameterType == TurnToParameterType.VerticalAngle)
            {
                return new TurnToParameterVerticalAngle(_sensor.Instrument.VerticalAngleLimitMinF1, _sensor.Instrument.VerticalAngleLimitMaxF1,
                                                        _sensor.Instrument.VerticalAngleLimitMinF2, _sensor.Instrument.VerticalAngleLimitMaxF2);
            }
            throw new ArgumentException("Unknown parameter type.", "turnToParameterType");
        }
    }
}
