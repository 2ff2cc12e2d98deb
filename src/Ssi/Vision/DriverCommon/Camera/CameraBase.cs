using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Camera
{
    /// <summary>
    /// Base of an <see cref="ICamera"/>: holds the camera's identity and default capture
    /// parameters and answers the property and feature queries from the lists the driver supplies.
    /// </summary>
    public abstract class CameraBase : ICamera
    {
        private readonly List<ICaptureParameter> _parameter = new List<ICaptureParameter>();

        /// <summary>
        /// Creates the camera.
        /// </summary>
        protected CameraBase(CameraInformation cameraInformation)
        {
            CameraInfo = cameraInformation;
        }

        /// <inheritdoc />
        public CameraInformation CameraInfo { get; }

        /// <inheritdoc />
        public IList<ICaptureParameter> Parameter
        {
            get { return _parameter; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<IImagingProperty> Properties { get; }

        /// <summary>
        /// The features the camera offers; null entries are ignored.
        /// </summary>
        protected abstract IEnumerable<ICameraFeature> Features { get; }

        /// <inheritdoc />
        public bool HasProperty(ImagingPropertyType imagingPropertyType)
        {
            return Properties.Any(p => p != null && p.ImagingPropertyType == imagingPropertyType);
        }

        /// <inheritdoc />
        public bool HasFeature(CameraFeatureType cameraFeatureType)
        {
            return FindFeature(cameraFeatureType) != null;
        }

        /// <inheritdoc />
        public T GetFeature<T>(CameraFeatureType cameraFeatureType) where T : class, ICameraFeature
        {
            ICameraFeature feature = FindFeature(cameraFeatureType);
            if (feature == null)
            {
                return null;
            }

            if (!(feature is T typed))
            {
                throw new ArgumentException(
                    $"The {cameraFeatureType} feature of camera {CameraInfo} does not implement {typeof(T).Name}.",
                    nameof(cameraFeatureType));
            }

            return typed;
        }

        private ICameraFeature FindFeature(CameraFeatureType cameraFeatureType)
        {
            return Features.FirstOrDefault(f => f != null && f.FeatureType == cameraFeatureType);
        }
    }
}
