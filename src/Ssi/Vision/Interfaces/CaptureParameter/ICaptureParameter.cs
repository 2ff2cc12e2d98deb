namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// A setting applied when a camera captures. Create one with
    /// <see cref="Camera.ICameraFeature.CreateCaptureParameter"/>, change its value and pass it to
    /// the capture call.
    /// </summary>
    public interface ICaptureParameter
    {
        /// <summary>
        /// Kind of the parameter; a capture call accepts at most one parameter of each kind.
        /// </summary>
        CaptureParameterType CaptureParameterType { get; }
    }

    /// <summary>
    /// A capture parameter that still-image capture accepts.
    /// </summary>
    public interface IImageCaptureParameter : ICaptureParameter
    {
    }

    /// <summary>
    /// A capture parameter that video streaming accepts.
    /// </summary>
    public interface IVideoCaptureParameter : ICaptureParameter
    {
    }

    /// <summary>
    /// A capture parameter that panorama capture accepts.
    /// </summary>
    public interface IPanoramicCaptureParameter : ICaptureParameter
    {
    }
}
