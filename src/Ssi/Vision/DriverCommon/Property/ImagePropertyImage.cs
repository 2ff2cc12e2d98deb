using Brimeto.Contracts.SpatialImaging;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property
{
    /// <summary>
    /// Slope distance at the time of the image, <see cref="IImagePropertySlopeDistance"/>.
    /// </summary>
    public class ImagePropertySlopeDistance : IImagePropertySlopeDistance
    {
        /// <summary>
        /// Creates the property (metres).
        /// </summary>
        public ImagePropertySlopeDistance(double slopeDistance)
        {
            SlopeDistance = slopeDistance;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.SlopeDistance; }
        }

        /// <inheritdoc />
        public double SlopeDistance { get; }
    }

    /// <summary>
    /// Mirroring of the image, <see cref="IImagePropertyFlip"/>.
    /// </summary>
    public class ImagePropertyFlip : IImagePropertyFlip
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyFlip(FlipType flipType)
        {
            FlipType = flipType;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.Flip; }
        }

        /// <inheritdoc />
        public FlipType FlipType { get; }
    }

    /// <summary>
    /// White balance of the image, <see cref="IImagePropertyWhiteBalance"/>.
    /// </summary>
    public class ImagePropertyWhiteBalance : IImagePropertyWhiteBalance
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyWhiteBalance(WhiteBalanceType whiteBalanceType)
        {
            WhiteBalanceType = whiteBalanceType;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.WhiteBalance; }
        }

        /// <inheritdoc />
        public WhiteBalanceType WhiteBalanceType { get; }
    }

    /// <summary>
    /// Optical zoom step of the image, <see cref="IImagePropertyOpticalZoomStep"/>.
    /// </summary>
    public class ImagePropertyOpticalZoomStep : IImagePropertyOpticalZoomStep
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyOpticalZoomStep(int zoomStep)
        {
            ZoomStep = zoomStep;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.OpticalZoomStep; }
        }

        /// <inheritdoc />
        public int ZoomStep { get; }
    }

    /// <summary>
    /// Digital zoom step of the image, <see cref="IImagePropertyDigitalZoomStep"/>.
    /// </summary>
    public class ImagePropertyDigitalZoomStep : IImagePropertyDigitalZoomStep
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyDigitalZoomStep(int zoomStep)
        {
            ZoomStep = zoomStep;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.DigitalZoomStep; }
        }

        /// <inheritdoc />
        public int ZoomStep { get; }
    }
}
