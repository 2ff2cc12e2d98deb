/*
 * Reports which instrument-error corrections the sensor provides and reads their values. Exactly
 * two are supported, tilt offset and tracker collimation, matched by exact interface type.
 * GetError reads the raw values from the instrument and wraps them in the driver's correction
 * types. Both methods first require a connected sensor.
 */
using Brimeto.Ssi.DriverCommon.Interfaces.Corrections;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Corrections;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.InstrumentErrors;
using Brimeto.Ssi.Driver.SXSeries.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal class SsiCorrectionValues : SsiCorrectionValuesBase
  {
    private readonly SXSeriesSensor _sensor;

    public SsiCorrectionValues(SXSeriesSensor sensor)
      : base()
    {
      _sensor = sensor;
    }

    /// <summary>
    /// CheckConnected runs before the type test, so even a query for an unsupported type needs a
    /// connection. Type equality is exact, so an interface derived from ITiltOffset returns false.
    /// </summary>
    public override bool IsSupported<TInstrumentError>()
    {
      _sensor.CheckConnected();

      if (typeof(TInstrumentError) == typeof(ITiltOffset))
      {
        return true;
      }

      if (typeof(TInstrumentError) == typeof(ITrackerCollimationError))
      {
        return true;
      }

      return false;
    }

    public override TInstrumentError GetError<TInstrumentError>()
    {
      _sensor.CheckConnected();

      if (typeof(TInstrumentError) == typeof(ITiltOffset))
      {
        SXSeriesTiltOffset val;
        _sensor.Instrument.GetTiltCalibrationOffset(out val);
        // Casting through object is needed because TiltOffset cannot be converted directly to the
        // generic parameter. Trunnion and Sighting map to the first and second arguments.
        return (TInstrumentError)(object)new TiltOffset(val.Trunnion, val.Sighting);
      }

      if (typeof(TInstrumentError) == typeof(ITrackerCollimationError))
      {
        SXSeriesCollimationError val;
        _sensor.Instrument.GetTrackerCollimationError(out val);
        return (TInstrumentError)(object)new TrackerCollimationError(val.Ha, val.Va);
      }

      // Unsupported types return default, which is null for interface types.
      return default(TInstrumentError);
    }
  }
}
