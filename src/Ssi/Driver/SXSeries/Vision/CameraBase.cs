/*
 * Shared base for SX-series cameras that keeps a list of imaging properties filled from the
 * instrument. Intrinsic parameters are read first, then a calibration property is derived from the
 * collimation error, which needs the principal distance from the intrinsic entry. The constructor
 * runs these reads in that order, then reads zoom properties and creates the image feature, the
 * only feature exposed.
 */
using System.Collections.Generic;
using System.Linq;
using Brimeto.Contracts.SpatialImaging;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Camera;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Driver.SXSeries.Vision
{
    internal abstract class CameraBase : DriverCommon.Interfaces.Vision.Camera.CameraBase
    {
        protected readonly SXSeriesSensor Sensor;

        protected readonly IList<IImagingProperty> _properties = new List<IImagingProperty>();

        public readonly ICameraFeatureImage ImageFeature;

        public abstract IEnumerable<Resolution> ImageResolutions { get; }

        protected CameraBase(SXSeriesSensor sensor, CameraInformation cameraId) : base(cameraId)
        {
            Sensor = sensor;
            // Must run before UpdateCalibrationValue, whose principal distance comes from the
            // intrinsic entry added here.
            ReadCameraIntrinsic();
            UpdateCalibrationValue();
            ReadZoomProperties();
            ImageFeature = new CameraFeatureImage(sensor, this);
        }

        public override IEnumerable<IImagingProperty> Properties => _properties;

        /// <summary>
        /// Available <see cref="ICameraFeature"/>s of <see cref="camera"/>.
        /// </summary>
        protected override IEnumerable<ICameraFeature> Features
        {
            get
            {
                yield return ImageFeature;
            }
        }

        protected virtual void ReadZoomProperties()
        {
            Sensor.Instrument.ReadCameraZoomProperties(CameraInfo);
        }

        protected virtual void ReadCameraIntrinsic()
        {
            IEnumerable<IImagingProperty> props = new List<IImagingProperty>();
            // An SsiException means the instrument has no intrinsic data; the property list is
            // then left as it was.
            try
            {
                // do overload without imaged frame size
                props = CameraImage.PropertiesFromIntrinsicCamProperties(Sensor.Instrument.ReadCameraIntrinsic(CameraInfo));
            }
            catch (SsiException)
            {
                // no intrinsic property available
                return;
            }
            foreach (var prop in props)
            {
                // just for sanity: if the property already exists, remove it 
                if (HasProperty(prop.ImagingPropertyType))
                {
                    _properties.Remove(prop);
                }
                _properties.Add(prop);
            }
        }

        public virtual void UpdateCalibrationValue()
        {
            double ha = 0.0, va = 0.0;
            try
            {
                // Without an intrinsic entry the principal distance falls back to 0 for the
                // collimation query. On an SsiException both angles stay 0, so a calibration
                // property is still added.
                var principalDistance = (_properties.FirstOrDefault(p => p.ImagingPropertyType == ImagingPropertyType.Intrinsic)
                               as IImagePropertyIntrinsic)?.PrincipalDistanceInPixel ?? 0;
                SXSeriesCollimationError collimationError;
                this.Sensor.Instrument.GetCameraCollimationCalibration(CameraInfo, principalDistance, out collimationError);
                ha = collimationError.Ha;
                va = collimationError.Va;
            }
            catch (SsiException)
            {
                // default value 0 (no error)
            }

            

            // Iterates over a copy because removing from the list while enumerating it would
            // throw; afterwards exactly one calibration property remains.
            foreach (var prop in _properties.ToList())
            {
                if (prop.ImagingPropertyType == ImagingPropertyType.Calibration)
                {
                    _properties.Remove(prop);
                }
            }

            _properties.Add(new CameraImagePropertyCalibration(ha, va));
        }

    }
}
