/*
 * Describes the overview camera. Construction adds the instrument's overview-camera serial number
 * and an "Excentrical" orientation property. Its still-image resolution follows the same rule as
 * the measure camera: 3296x2472 when SupportsSXEx is true, otherwise 2592x1944.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Driver.SXSeries.Vision.Cameras
{
  /// <summary>
  /// A medium-angular camera for overview snapshots when targeting.
  /// </summary>
  internal sealed class OverviewCamera : CameraVideoBase
  {
    #region Construction

    public OverviewCamera(SXSeriesSensor sensor, CameraInformation cameraId)
      : base(sensor, cameraId, new PanoramaResolution[1])
    {
      // The serial number is read once, at construction.
      _properties.Add(new CameraImagePropertySerialNumber(Sensor.Instrument.CameraOverviewSerial));
      _properties.Add(new CameraImagePropertyOrientation("Excentrical"));
    }

    #endregion // Construction

    #region Base Members

    public override IEnumerable<Resolution> ImageResolutions
    {
      get
      {
        // Re-evaluated on every enumeration. One resolution is yielded either way.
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
