/*
 * Manages idle-angle streaming for the sensor through CurrentStreamingState. Start and stop send
 * nothing to the instrument; they only move the state, inside CommandBegin and CommandEnd.
 * FireIdleAngleEvent raises IdleAnglesChanged only while the state is WaitExecuting, which lies
 * between a start and a stop. GetIdleAnglesSynchronized blocks on the instrument's WaitForAngles
 * and returns that reading.
 */
using System;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.TotalStation;
namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal class SsiIdleAngles : SynchronizedSsiIdleAnglesBase
  {
    private readonly SXSeriesSensor _sensor;

    public SsiIdleAngles(SXSeriesSensor sensor)
      : base()
    {
      _sensor = sensor;
    }

    #region Private Members

    protected override void StartStreamingIdleAnglesSynchronized()
    {
      _sensor.CommandBegin("StartStreamingIdleAngles");

      try
      {
        // Start acts only from NoConnection and does nothing in any other state. The state passes
        // through NoStreaming and settles at WaitExecuting.
        if (CurrentStreamingState == StreamingState.NoConnection)
        {
          CurrentStreamingState = StreamingState.NoStreaming;
          CurrentStreamingState = StreamingState.WaitExecuting;
        }
      }
      catch (Exception ex)
      {
        // On failure the state returns to NoConnection, which lets a later start attempt pass the
        // check above again.
        CurrentStreamingState = StreamingState.NoConnection;
        _sensor.LogAndThrowException(Logger.GetMethodName("StartStreamingIdleAnglesSynchronized"), new SensorException("Failed to start idle angles.", ex), string.Empty, new object[] { string.Empty });
      }
      finally
      {
        _sensor.CommandEnd();
      }
    }

    protected override void StopStreamingIdleAnglesSynchronized()
    {
      _sensor.CommandBegin("StopStreamingIdleAngles");

      try
      {
        // Stop acts only from WaitExecuting and ends at NoConnection, the state start requires, so
        // start and stop can repeat in turn.
        if (CurrentStreamingState == StreamingState.WaitExecuting)
        {
          CurrentStreamingState = StreamingState.WaitConfirmed;
          CurrentStreamingState = StreamingState.NoConnection;
        }
      }
      catch (Exception ex)
      {
        // On failure WaitExecuting is restored, so streaming is still treated as running and
        // events keep flowing.
        CurrentStreamingState = StreamingState.WaitExecuting;
        _sensor.LogAndThrowException(Logger.GetMethodName("StopStreamingIdleAnglesSynchronized"), new SensorException("Failed to stop idle angles.", ex), string.Empty, new object[] { string.Empty });
      }
      finally
      {
        _sensor.CommandEnd();
      }
    }

    protected override SphericalAngles GetIdleAnglesSynchronized()
    {
      _sensor.CommandBegin("GetIdleAngles");

      try
      {
        // H is passed as the horizontal angle and V as the vertical one.
        Sally.InstrumentManager.AngleData angle = _sensor.Instrument.WaitForAngles();
        return new SphericalAngles(angle.H, angle.V);
      }
      catch (Exception ex)
      {
        _sensor.LogAndThrowException(Logger.GetMethodName("GetIdleAnglesSynchronized"), new SensorException("Failed to get idle angles.", ex), string.Empty, new object[] { string.Empty });
      }
      finally
      {
        _sensor.CommandEnd();
      }

      // Reached only if LogAndThrowException returns, in which case the caller gets default
      // angles.
      return default(SphericalAngles);
    }

    internal void FireIdleAngleEvent(double horizontalAngle, double verticalAngle)
    {
      // Angles arriving outside WaitExecuting are dropped and raise no event.
      if (CurrentStreamingState == StreamingState.WaitExecuting)
      {
        OnIdleAnglesChanged(this, new IdleAnglesEventArgs(new SphericalAngles(horizontalAngle, verticalAngle)));
      }
    }

    #endregion
  }
}
