/*
 * Drives the instrument's target illumination light, the only status light type offered.
 * Configurations are applied in a CommandBegin/CommandEnd bracket. The state last applied is kept
 * locally, because GetStatusLightConfiguration reports that cached state rather than querying the
 * instrument.
 */
using System;
using System.Collections.Generic;

using Brimeto.Ssi.DriverCommon.Interfaces.StatusLight;
using Brimeto.Ssi.Interfaces.StatusLight;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
   class SsiStatusLight : SsiStatusLightBase
   {
      readonly SXSeriesSensor _sensor;
      /// <summary>
      /// Holds the enum's default value until the first successful set, and is updated only after
      /// the instrument call returns.
      /// </summary>
      private StatusLightState _lastTargetIlluminationState;

      public SsiStatusLight(SXSeriesSensor sensor)
      {
         _sensor = sensor;
      }

      public override IEnumerable<StatusLightType> ListSupportedStatusLightTypes()
      {
         yield return StatusLightType.TargetIlluminationLight;
      }

      public override IStatusLightConfiguration CreateStatusLightConfiguration(StatusLightType type)
      {
         if (!IsSupported(type))
         {
            throw new NotSupportedException(string.Format("Status light type {0} is not Supported", type));
         }

         //Substituting default value for priority 100

         return new StatusLightConfiguration(type, 100, StatusLightState.On, GetDefaultStates());
      }

      /// <summary>
      /// Off, On and Flashing are offered as the selectable states for every configuration built
      /// here.
      /// </summary>
      private static IEnumerable<StatusLightState> GetDefaultStates()
      {
         yield return StatusLightState.Off;

         yield return StatusLightState.On;

         yield return StatusLightState.Flashing;
      }

      public override IEnumerable<IStatusLightConfiguration> GetStatusLightConfiguration()
      {
         // Reports the cached state, so it can differ from the light if the instrument was changed
         // by other means.
         yield return new StatusLightConfiguration(StatusLightType.TargetIlluminationLight, 100, _lastTargetIlluminationState, GetDefaultStates());
      }

      public override void SetStatusLightConfiguration(IEnumerable<IStatusLightConfiguration> statusLightConfiguration)
      {
         _sensor.CommandBegin("SetStatusLightConfiguration");

         try
         {
            // Entries are applied in order, and an unsupported type throws after earlier entries
            // have already been applied to the instrument.
            foreach (IStatusLightConfiguration config in statusLightConfiguration)
            {
               if (config.LightType == StatusLightType.TargetIlluminationLight)
               {
                  this._sensor.Instrument.SetTargetIllumination(config.LightState);

                  _lastTargetIlluminationState = config.LightState;
               }
               else
               {
                  throw new NotSupportedException(string.Format("Status light type {0} is not Supported", config.LightType));
               }
            }
         }
         catch (Exception exception)
         {
            // Any failure, including the unsupported-type exception above, is wrapped in a
            // SensorException before being logged and rethrown.
            this._sensor.LogAndThrowException(Brimeto.Ssi.DriverCommon.Logger.GetMethodName("SetStatusLightConfiguration"), new SensorException("Failed to set status light configuration.", exception));
         }
         finally
         {
            _sensor.CommandEnd();
         }
      }
   }
}
