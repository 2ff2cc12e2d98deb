/*
 * Describes the measurement camera. It offers panorama resolution P608 and gets the instrument's
 * measure-camera serial number and an "Excentrical" orientation property when it is constructed.
 * Its still-image resolution depends on SupportsSXEx: 3296x2472 when true, otherwise 2592x1944.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Driver.SXSeries.Vision.Cameras
{
  /// <summary>
  /// A wide-angular camera for the purpose of measurements to adjusted target.
  /// </summary>
  internal sealed class MeasureCamera : CameraVideoBase
  {
    #region Construction

    public MeasureCamera(SXSeriesSensor sensor, CameraInformation cameraId)
      : base(sensor, cameraId, new[] { PanoramaResolution.P608 })
    {
      // The serial number is read once at construction and kept as a property.
      _properties.Add(new CameraImagePropertySerialNumber(Sensor.Instrument.CameraMeasureSerial));
      _properties.Add(new CameraImagePropertyOrientation("Excentrical"));
    }

    #endregion // Construction

    #region Base Members

    public override IEnumerable<Resolution> ImageResolutions
    {
      get
      {
        // The iterator is lazy, so the instrument is queried each time the sequence is enumerated,
        // and exactly one resolution is yielded.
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
  }
}
