/*
 * Describes the downward-looking plummet camera. It passes no panorama resolutions to the base
 * class and gets its serial number and a "Downward" orientation at construction. It offers only
 * 640x480 images, whatever the instrument supports.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.Driver.SXSeries.Vision.Cameras
{
  /// <summary>
  /// A pointing down looking camera for rapid ground instrumenting.
  /// </summary>
  internal sealed class PlummetCamera : CameraVideoBase
  {
    #region Construction

    /// <summary>
    /// An empty array gives the base class no panorama resolutions for this camera.
    /// </summary>
    public PlummetCamera(SXSeriesSensor sensor, CameraInformation cameraId)
      : base(sensor, cameraId, new PanoramaResolution[] { })
    {
      _properties.Add(new CameraImagePropertySerialNumber(Sensor.Instrument.CameraPlummetSerial));
      _properties.Add(new CameraImagePropertyOrientation("Downward"));
    }

    #endregion // Construction

    #region Base Members

    public override IEnumerable<Resolution> ImageResolutions
    {
      get
      {
        // This is the only resolution, and it does not depend on instrument capabilities.
        yield return Resolution.VGA640x480;
      }
    }

    #endregion // Base Members
  }
}
