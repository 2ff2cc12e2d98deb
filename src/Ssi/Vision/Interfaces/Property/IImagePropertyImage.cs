using Brimeto.Contracts.SpatialImaging;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// Slope distance measured when the image was taken.
    /// </summary>
    public interface IImagePropertySlopeDistance : IImagingProperty
    {
        /// <summary>Slope distance in metres.</summary>
        double SlopeDistance { get; }
    }

    /// <summary>
    /// Mirroring of the image.
    /// </summary>
    public interface IImagePropertyFlip : IImagingProperty
    {
        /// <summary>How the image is mirrored.</summary>
        FlipType FlipType { get; }
    }

    /// <summary>
    /// White balance the image was taken with.
    /// </summary>
    public interface IImagePropertyWhiteBalance : IImagingProperty
    {
        /// <summary>The white balance.</summary>
        WhiteBalanceType WhiteBalanceType { get; }
    }

    /// <summary>
    /// Optical zoom step the image was taken with.
    /// </summary>
    public interface IImagePropertyOpticalZoomStep : IImagingProperty
    {
        /// <summary>Zoom step, counted from 1.</summary>
        int ZoomStep { get; }
    }

    /// <summary>
    /// Digital zoom step the image was taken with.
    /// </summary>
    public interface IImagePropertyDigitalZoomStep : IImagingProperty
    {
        /// <summary>Zoom step, counted from 1.</summary>
        int ZoomStep { get; }
    }
}
