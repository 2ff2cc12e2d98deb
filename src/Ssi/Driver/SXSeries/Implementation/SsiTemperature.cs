/*
 * Reports the instrument's temperature after first checking that the sensor is connected.
 */
using Brimeto.Ssi.DriverCommon.Interfaces;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
   internal class SsiTemperature : SsiTemperatureBase
   {
      private readonly SXSeriesSensor _sensor;

      public SsiTemperature(SXSeriesSensor sensor)
      {
         _sensor = sensor;
      }

      public override double GetTemperature()
      {
         _sensor.CheckConnected();

         return _sensor.Instrument.GetTemperature();
      }
   }
}
