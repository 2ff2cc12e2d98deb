/*
 * Reports and changes the instrument's telescope face. GetFace maps the instrument's boolean to a
 * face: true gives Face1 and false gives Face2. ChangeFace runs inside CommandBegin and CommandEnd
 * without wrapping exceptions, so instrument errors reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal class SsiFace : SsiFaceBase
  {
    private readonly SXSeriesSensor _sensor;

    public SsiFace(SXSeriesSensor sensor)
      : base()
    {
      _sensor = sensor;
    }

    #region Base Members

    public override InstrumentFace GetFace()
    {
      _sensor.CheckConnected();

      try
      {
        if (_sensor.Instrument.IsInstrumentInFace1())
        {
          return InstrumentFace.Face1;
        }
        return InstrumentFace.Face2;
      }
      catch (Exception ex)
      {
        _sensor.LogAndThrowException(Logger.GetMethodName("GetFace"), new SensorException("Failed to get face.", ex), string.Empty, new object[] { string.Empty });
      }

      // This line is reached only if LogAndThrowException returns instead of throwing.
      return InstrumentFace.Face1;
    }

    public override void ChangeFace()
    {
      _sensor.CommandBegin("ChangeFace");
      try
      {
        _sensor.Instrument.ChangeFace();
      }
      finally
      {
        _sensor.CommandEnd();
      }
    }

    /// <summary>
    /// Both faces are yielded on every enumeration.
    /// </summary>
    public override IEnumerable<InstrumentFace> ListSupportedInstrumentFaces()
    {
      yield return InstrumentFace.Face1;
      yield return InstrumentFace.Face2;
    }

    #endregion
  }
}
