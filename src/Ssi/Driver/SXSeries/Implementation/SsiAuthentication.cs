/*
 * Reads and writes the sensor's authentication PIN and PUK through its instrument. Each operation
 * is bracketed by CommandBegin and CommandEnd, and the end runs in a finally block even on
 * failure. Instrument exceptions are wrapped in a SensorException and handed to
 * LogAndThrowException. Both getters go through one shared read that returns PIN and PUK together,
 * and each getter discards the value it does not need.
 */
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Authentication;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal class SsiAuthentication : SsiAuthenticationBase
  {
    #region Constructor

    public SsiAuthentication(SXSeriesSensor sensor)
      : base()
    {
      _sensor = sensor;
    }

    #endregion

    #region Base Members

    public override void SetAuthenticationPin(string pin)
    {
      // Only the length is checked, so any four characters pass, not just digits. A null pin
      // throws NullReferenceException here.
      if (!pin.Length.Equals(4))
      {
        throw new InvalidParameterException(string.Format("The PIN length must be {0} digits.",
          4));
      }

      // Validation happens before CommandBegin, so a rejected PIN never opens a command.
      _sensor.CommandBegin("SetAuthenticationPin");

      try
      {
        _sensor.Instrument.SetAuthentication(pin);
      }
      catch (System.Exception ex)
      {
        _sensor.LogAndThrowException(Logger.GetMethodName("SetAuthenticationPin"), new SensorException("Failed to set Authentication PIN.", ex), string.Empty, new object[] { string.Empty });
      }
      finally
      {
        _sensor.CommandEnd();
      }
    }

    public override string GetAuthenticationPin()
    {
      string pin;
      string puk;

      GetAuthentication("GetAuthenticationPin", out pin, out puk);

      return pin;
    }

    public override string GetAuthenticationPuk()
    {
      string pin;
      string puk;

      GetAuthentication("GetAuthenticationPuk", out pin, out puk);

      return puk;
    }

    #endregion

    #region Private Functions

    /// <summary>
    /// The caller's public name is passed to CommandBegin, so each getter starts its command under
    /// its own name.
    /// </summary>
    private void GetAuthentication(string command, out string pin, out string puk)
    {
      _sensor.CommandBegin(command);

      try
      {
        _sensor.Instrument.GetAuthentication(out pin, out puk);
      }
      catch (System.Exception ex)
      {
        // Out parameters must be assigned on every path, so both are set to empty before the
        // failure is logged.
        pin = string.Empty;
        puk = string.Empty;
        _sensor.LogAndThrowException(Logger.GetMethodName("GetAuthentication"), new SensorException("Failed to get Authentication.", ex), string.Empty, new object[] { string.Empty });
      }
      finally
      {
        _sensor.CommandEnd();
      }
    }

    #endregion

    private readonly SXSeriesSensor _sensor;
  }
}
