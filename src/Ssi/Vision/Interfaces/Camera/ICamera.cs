using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// One camera of the instrument: its identity, its imaging properties and the features
    /// (image, video, panorama, focus) it offers.
    /// </summary>
    public interface ICamera
    {
        /// <summary>
        /// Which camera this is.
        /// </summary>
        CameraInformation CameraInfo { get; }

        /// <summary>
        /// Capture parameters the camera applies when a capture is started without explicit
        /// parameters. Empty by default, which leaves every setting at the instrument's default.
        /// </summary>
        IList<ICaptureParameter> Parameter { get; }

        /// <summary>
        /// Imaging properties of the camera (calibration, intrinsic data, serial number …), which
        /// are also attached to every image it captures.
        /// </summary>
        IEnumerable<IImagingProperty> Properties { get; }

        /// <summary>
        /// Whether <see cref="Properties"/> holds a property of the given type.
        /// </summary>
        bool HasProperty(ImagingPropertyType imagingPropertyType);

        /// <summary>
        /// Whether the camera offers a feature of the given type.
        /// </summary>
        bool HasFeature(CameraFeatureType cameraFeatureType);

        /// <summary>
        /// The camera's feature of the given type, or null if the camera does not offer it.
        /// </summary>
        /// <typeparam name="T">The feature interface expected, e.g. <see cref="ICameraFeatureFocus"/>.</typeparam>
        /// <exception cref="System.ArgumentException">The feature exists but does not implement <typeparamref name="T"/>.</exception>
        T GetFeature<T>(CameraFeatureType cameraFeatureType) where T : class, ICameraFeature;
    }
}
