/*
 * Builds the calibration procedures for one sensor and hands them to the base class in a fixed
 * order. Five containers are always created. The automatic camera pair and the laser pair are
 * created only when the instrument reports support, and the enumerator skips whichever are null.
 * StopRunningCalibrations marks every unfinished step of the active calibration as aborted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Driver.SXSeries.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
  internal class SsiCalibration : SsiCalibrationBase
  {
    private readonly CompensatorCalibration _compensatorCalibration;
    private readonly AutolockCalibration _autolockCalibration;
    private readonly AutolockCalibrationReset _autolockCalibrationReset;

    private readonly CameraCalibration _cameraFieldCalibration;
    private readonly AutoFocusCalibration _autoFocusCalibration;
    private readonly CameraCalibrationAutomatic _automaticCameraFieldCalibration;
    private readonly CameraCalibrationReset _resetCameraFieldCalibration;

    private readonly LaserCalibration _laserCalibration;
    private readonly LaserFocusCalibration _laserFocusCalibration;


    /// <summary>
    /// Capabilities are queried once, here. Every container receives the sensor and this object,
    /// and a later change in instrument support does not add or remove containers.
    /// </summary>
    public SsiCalibration(SXSeriesSensor sensor)
    {
      _compensatorCalibration = new CompensatorCalibration(sensor, this);
      _autolockCalibration = new AutolockCalibration(sensor, this);
      _autolockCalibrationReset = new AutolockCalibrationReset(sensor, this);

      _cameraFieldCalibration = new CameraCalibration(sensor, this);
      _autoFocusCalibration = new AutoFocusCalibration(sensor, this);

      // The automatic and reset camera calibrations are created or skipped together, as are the
      // two laser ones below.
      if (sensor.Instrument.SupportsAutomaticCameraCalibration())
      {
        _automaticCameraFieldCalibration = new CameraCalibrationAutomatic(sensor, this);
        _resetCameraFieldCalibration = new CameraCalibrationReset(sensor, this);
      }

      if (sensor.Instrument.SupportsLaserPointer())
      {
        _laserCalibration = new LaserCalibration(sensor, this);
        _laserFocusCalibration = new LaserFocusCalibration(sensor, this);
      }
    }

    /// <summary>
    /// The yield order is the order the base class sees. Because the iterator is lazy, each
    /// enumeration re-checks which optional containers exist.
    /// </summary>
    protected override IEnumerable<CalibrationContainer> Calibrations
    {
      get
      {
        yield return _compensatorCalibration;
        yield return _autolockCalibration;
        yield return _autolockCalibrationReset;
        yield return _cameraFieldCalibration;
        yield return _autoFocusCalibration;

        if (_automaticCameraFieldCalibration != null)
          yield return _automaticCameraFieldCalibration;
        
        if (_resetCameraFieldCalibration != null)
          yield return _resetCameraFieldCalibration;
        
        if (_laserCalibration != null)
          yield return _laserCalibration;
        
        if (_laserFocusCalibration != null)
          yield return _laserFocusCalibration;
      }
    }

    internal void StopRunningCalibrations()
    {
      // Nothing happens when no calibration is active.
      if (ActiveCalibrationType != CalibrationType.None)
      {
        // Steps already in one of these three states are left as they are. Every other step, such
        // as one still running, is forced to Aborted.
        var considerAsCompletedStatuses = new[]
                                          {
                                            CalibrationState.Aborted,
                                            CalibrationState.Completed,
                                            CalibrationState.PositionChangeNeeded
                                          };

        var calibration = GetCalibration(ActiveCalibrationType);
        // GetCalibration may return null for the active type, and this guard skips that case.
        if (calibration != null)
        {
          foreach (var step in calibration.Steps)
          {
            // The cast assumes each step is a CalibrationStep. A step of any other type would
            // throw InvalidCastException.
            if (!considerAsCompletedStatuses.Contains(step.State))
            {
              ((CalibrationStep)step).InjectState(CalibrationState.Aborted);
            }
          }
        }
      }
    }
  }
}
