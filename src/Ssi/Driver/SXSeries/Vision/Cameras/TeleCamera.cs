/*
 * Describes the telescope camera, the only one here with a focus feature, which it appends to the
 * base features. Construction reads the tele-camera serial and adds a "Centrical" orientation.
 * FireAutoFocusEvent injects a Complete state into that focus feature. UpdateCalibrationValue
 * replaces the autofocus calibration property with fresh instrument values, then calls the base
 * version.
 */
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Driver.SXSeries.Vision.Cameras
{
  /// <summary>
  /// The narrow-angular camera for the purpose of precise remote measurements.
  /// </summary>
  internal sealed class TeleCamera : CameraVideoBase
  {
    #region Construction

    /// <summary>
    /// A single focus feature is created in the constructor and reused for the camera's lifetime.
    /// </summary>
    private readonly CameraFeatureFocus _focus;

    public TeleCamera(SXSeriesSensor sensor, CameraInformation cameraId)
      : base(sensor, cameraId, new[] { PanoramaResolution.P624 })
    {
      _focus = new CameraFeatureFocus(sensor, this);

      _properties.Add(new CameraImagePropertySerialNumber(Sensor.Instrument.CameraTeleSerial));
      _properties.Add(new CameraImagePropertyOrientation("Centrical"));
    }

    #endregion // Construction

    #region Base Members

    protected override IEnumerable<ICameraFeature> Features
    {
      get
      {
        // Copies the base features on each read, then appends focus last, so the base sequence is
        // never modified.
        var result = base.Features.ToList();

        result.Add(_focus);

        return result;
      }
    }

    public override IEnumerable<Resolution> ImageResolutions
    {
      get
      {
        if (Sensor.Instrument.SupportsSXEx())
        {
          yield return Resolution.EightMP3296x2472;
        }
        else
        {
          yield return Resolution.FiveMP2592x1944;
        }
      }
    }

    #endregion // Base Members

    #region Public Key Functions

    /// <summary>
    /// Fires the focus event to update everything that subscribes to it.
    /// </summary>
    public void FireAutoFocusEvent()
    {
      _focus.InjectFocusState(FocusState.Complete);
    }

    public override void UpdateCalibrationValue()
    {
      // These zeros are kept when the instrument read throws SsiException. In that case the
      // property below is still added, with offsets 0 and 0.
      double offsetFace1 = 0;
      double offsetFace2 = 0;

      try
      {
        Sensor.Instrument.GetUserAutoFocusCalibration(out offsetFace1, out offsetFace2);
      }
      catch (SsiException)
      {
      }

      // Iterating a copy lets entries be removed from _properties inside the loop. Removing every
      // existing autofocus calibration entry leaves exactly one after the Add below.
      foreach (var property in _properties.ToList())
      {
        if (property.ImagingPropertyType == ImagingPropertyType.AutoFocusCalibration)
        {
          _properties.Remove(property);
        }
      }

      _properties.Add(new CameraImagePropertyAutoFocusCalibration(offsetFace1, offsetFace2));

      // The base version runs after the property has been replaced, so it sees the new offsets.
      base.UpdateCalibrationValue();
    }

    #endregion // Public Key Functions
  }
}
