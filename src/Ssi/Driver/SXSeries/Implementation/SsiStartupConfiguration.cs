/*
 * Reads and sets which radio link the instrument makes active, exposed as a startup mode. Each
 * public call is bracketed by CommandBegin and CommandEnd on the sensor, and any failure is
 * wrapped in a SensorException and passed to LogAndThrowException. Two private maps translate
 * between StartupMode and LinkTypes, and they are not symmetric.
 */
using System;
using System.Collections.Generic;

using Brimeto.Core.Supervisor;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.StartupConfiguration;
using Brimeto.Ssi.Interfaces.StartupConfiguration;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
   internal class SsiStartupConfiguration : SsiStartupConfigurationBase
   {
      private readonly SXSeriesSensor _sensor;

      public SsiStartupConfiguration(SXSeriesSensor sensor)
      {
         _sensor = sensor;
      }

      public override IEnumerable<StartupMode> ListSupportedStartupModes()
      {
         yield return StartupMode.None;

         yield return StartupMode.WiFi;
      }

      public override StartupMode GetStartupMode()
      {
         _sensor.CommandBegin("GetStartupMode");
         try
         {
            var activeRadio = _sensor.XnpConnection.GetActiveRadio();
            // Any active radio other than WiFi is reported as None.
            return MapTSStartUpMode(activeRadio);
         }
         catch (Exception ex)
         {
            _sensor.LogAndThrowException(Logger.GetMethodName("GetStartupMode"), new SensorException("Failed to get startup mode.", ex));
         }
         finally
         {
            // CommandEnd runs on success and on failure, so each CommandBegin gets a matching end.
            _sensor.CommandEnd();
         }
         // Reached only if LogAndThrowException returns without throwing; the compiler requires a
         // value on this path.
         return StartupMode.None;
      }

      public override void SetStartupMode(StartupMode startupMode)
      {
         _sensor.CommandBegin("SetStartupMode");
         try
         {
            _sensor.XnpConnection.SetActiveRadio(MapStartupMode(startupMode));
         }
         catch (Exception ex)
         {
            _sensor.LogAndThrowException(Logger.GetMethodName("SetStartupMode"), new SensorException("Failed to set startup mode.", ex));
         }
         finally
         {
            _sensor.CommandEnd();
         }
      }

      private static StartupMode MapTSStartUpMode(LinkTypes startupMode)
      {
         StartupMode mappedStartUpMode = StartupMode.None;

         switch (startupMode)
         {
            case LinkTypes.WiFi:
               mappedStartUpMode = StartupMode.WiFi;
               break;

            default:
               mappedStartUpMode = StartupMode.None;
               break;
         }

         return mappedStartUpMode;
      }

      /// <summary>
      /// None selects Cirronet, so a round trip is None to Cirronet on write and back to None on
      /// read. Any other mode throws, and that exception is wrapped by SetStartupMode's catch.
      /// </summary>
      private static LinkTypes MapStartupMode(StartupMode startupMode)
      {
         switch (startupMode)
         {
            case StartupMode.None:
               return LinkTypes.Cirronet;

            case StartupMode.WiFi:
               return LinkTypes.WiFi;

            default:
               throw new ArgumentOutOfRangeException("startup mode.");
         }
      }
   }
}
