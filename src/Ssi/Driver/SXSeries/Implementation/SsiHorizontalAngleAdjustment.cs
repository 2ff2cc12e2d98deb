/*
 * Sets and reads the instrument's horizontal angle offset. The setter is bracketed by CommandBegin
 * and CommandEnd and lets exceptions pass through. The getter only checks the connection and reads
 * the offset directly, without opening a command.
 */
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal class SsiHorizontalAngleAdjustment : SsiHorizontalAngleAdjustmentBase
  {
    private readonly SXSeriesSensor _sensor;

    public SsiHorizontalAngleAdjustment(SXSeriesSensor sensor)
      : base()
    {
      _sensor = sensor;
    }

    #region Base Members

    public override void SetHorizontalAngleOffset(double horizontalAngleOffset)
    {
      _sensor.CommandBegin("SetHorizontalAngle");
      try
      {
        _sensor.Instrument.SetHorizontalAngleOffset(horizontalAngleOffset);
      }
      finally
      {
        _sensor.CommandEnd();
      }
    }

    public override double GetHorizontalAngleOffset()
    {
      _sensor.CheckConnected();

      return _sensor.Instrument.GetHorizontalAngleOffset();
    }

    #endregion
  }
}
