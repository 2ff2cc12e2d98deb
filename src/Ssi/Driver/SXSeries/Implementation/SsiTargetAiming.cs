/*
 * Exposes one target aiming setting, the lost target follow time, which maps to the instrument's
 * target lost scan time. CreateParameter reads the allowed minimum and maximum from the
 * instrument, and GetTargetAimingParameter builds on it by filling in the current time. Setting
 * and reading the time each run inside a CommandBegin/CommandEnd bracket. A failed set is logged
 * and rethrown through the sensor, while a failed read propagates unchanged.
 */
using System;
using System.Collections.Generic;

using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.TargetAiming;
using Brimeto.Ssi.Interfaces.TotalStation.TargetAiming;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
   class SsiTargetAiming : SsiTargetAimingBase
   {
      private readonly SXSeriesSensor _sensor;

      public SsiTargetAiming(SXSeriesSensor sensor)
      {
         _sensor = sensor;
      }

      public override IEnumerable<TargetAimingParameterType> ListSupportedParameterTypes()
      {
         yield return TargetAimingParameterType.LostTargetFollowTime;
      }

      public override void SetTargetAimingParameter(ITargetAimingParameter parameter)
      {
         if (parameter == null)
         {
            throw new ArgumentNullException("parameter");
         }

         // Only the lost target follow time interface is accepted; anything else is rejected
         // before any instrument command starts.
         if (parameter is ITargetAimingParameterLostTargetFollowTime)
         {
            DoSetTargetAiming(parameter);
         }
         else
         {
            throw new ArgumentException("Invalid TargetAiming.", "parameter");
         }
      }

      public override ITargetAimingParameter GetTargetAimingParameter(TargetAimingParameterType parameter)
      {
         if (parameter == TargetAimingParameterType.LostTargetFollowTime)
         {
            // Creating the parameter reads the instrument's minimum and maximum, so this path
            // makes three instrument calls.
            var lostTargetFollowTimeParameter = (ITargetAimingParameterLostTargetFollowTime)CreateParameter(parameter);
            lostTargetFollowTimeParameter.LostTargetFollowTime = GetLostTargetFollowTime();
            return lostTargetFollowTimeParameter;
         }

         throw new ArgumentException("Unsupported parameter type. Use ListSupportedParameterTypes to see which are supported.");
      }

      public override ITargetAimingParameter CreateParameter(TargetAimingParameterType parameterType)
      {
         if (parameterType == TargetAimingParameterType.LostTargetFollowTime)
         {
            // The bounds are queried on every call, not cached.
            var minTargetLostScanTime = _sensor.Instrument.GetMinTargetLostScanTime();
            var maxTargetLostScanTime = _sensor.Instrument.GetMaxTargetLostScanTime();
            return new TargetAimingParameterLostTargetFollowTime(minTargetLostScanTime, maxTargetLostScanTime);
         }

         throw new ArgumentException("Unsupported parameter type. Use ListSupportedParameterTypes to see which are supported.");
      }

      private void DoSetTargetAiming(ITargetAimingParameter targetAimingParameter)
      {
         // Stays 0.0 if the type does not match or the cast fails, and 0.0 is then sent to the
         // instrument.
         var targetLostScanTimevalue = 0.0;
         if (targetAimingParameter.Type == TargetAimingParameterType.LostTargetFollowTime)
         {
            var target = targetAimingParameter as ITargetAimingParameterLostTargetFollowTime;
            if (target != null)
            {
               targetLostScanTimevalue = target.LostTargetFollowTime;
            }
         }

         _sensor.CommandBegin("SetTargetLostScanTime");
         try
         {
            _sensor.Instrument.SetTargetLostScanTime(targetLostScanTimevalue);
         }
         catch (Exception exception)
         {
            // The original exception is passed on without being wrapped, unlike the wrapping done
            // in the sibling classes.
            _sensor.LogAndThrowException(Logger.GetMethodName("DoSetTargetAiming"), exception);
         }
         finally
         {
            _sensor.CommandEnd();
         }
      }

      private double GetLostTargetFollowTime()
      {
         _sensor.CommandBegin("GetTargetLostScanTime");
         try
         {
            // There is no catch here, so a failure skips the sensor's logging, but the finally
            // still ends the command.
            return _sensor.Instrument.GetTargetLostScanTime();
         }
         finally
         {
            _sensor.CommandEnd();
         }
      }
   }
}
