using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Kind of a <see cref="ICameraFeature"/>.
    /// </summary>
    public enum CameraFeatureType
    {
        /// <summary>Still images, <see cref="ICameraFeatureImage"/>.</summary>
        Image = 0,

        /// <summary>Live video, <see cref="ICameraFeatureVideo"/>.</summary>
        Video = 1,

        /// <summary>Panoramas, <see cref="ICameraFeaturePanorama"/>.</summary>
        Panoramic = 2,

        /// <summary>Focus control, <see cref="ICameraFeatureFocus"/>.</summary>
        Focus = 3,
    }

    /// <summary>
    /// A capability of a camera, with the capture parameters it understands.
    /// </summary>
    public interface ICameraFeature
    {
        /// <summary>
        /// Kind of the feature.
        /// </summary>
        CameraFeatureType FeatureType { get; }

        /// <summary>
        /// The capture parameter types this feature supports.
        /// </summary>
        IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes();

        /// <summary>
        /// Whether the capture parameter type is supported by this feature.
        /// </summary>
        bool IsSupported(CaptureParameterType captureParameterType);

        /// <summary>
        /// Creates a capture parameter of the given type, holding its default value and its
        /// allowed range.
        /// </summary>
        /// <exception cref="System.ArgumentException">The type is not supported by this feature.</exception>
        ICaptureParameter CreateCaptureParameter(CaptureParameterType type);
    }
}
