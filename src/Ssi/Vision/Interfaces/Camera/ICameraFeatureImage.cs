using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Still image capture of a camera.
    /// </summary>
    public interface ICameraFeatureImage : ICameraFeature
    {
        /// <summary>
        /// Captures an image with the camera's own parameters (<see cref="ICamera.Parameter"/>).
        /// </summary>
        ICapture CaptureImage();

        /// <summary>
        /// Captures an image with the given parameters; settings not given keep the instrument's
        /// defaults.
        /// </summary>
        /// <exception cref="System.ArgumentNullException"><paramref name="captureParameters"/> is null or holds null.</exception>
        /// <exception cref="System.ArgumentException">Two parameters have the same type.</exception>
        ICapture CaptureImage(IEnumerable<IImageCaptureParameter> captureParameters);
    }
}
