/*
 * Defines four immutable imaging properties that describe a camera's interior: principal distance
 * and principal point for an image size, a lens type with magnification and distortion
 * coefficients, a pixel size, and the sensor window an image was read from. Each class stores its
 * constructor arguments in get-only properties without checking them. Each reports one fixed
 * ImagingPropertyType, and ImageCaptureBase uses that key to keep at most one property of each
 * type per capture.
 */
using Brimeto.Contracts.SpatialImaging;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property
{
    /// <summary>
    /// Interior orientation of a camera, <see cref="IImagePropertyIntrinsic"/>.
    /// </summary>
    public class ImagePropertyIntrinsic : IImagePropertyIntrinsic
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyIntrinsic(int imageWidthInPixel, int imageHeightInPixel, double principalDistanceInPixel,
            double principalPointColumnInPixel, double principalPointRowInPixel)
        {
            // The width and height are stored as given. Nothing compares them with the Width and
            // Height of the capture that holds this property.
            ImageWidthInPixel = imageWidthInPixel;
            ImageHeightInPixel = imageHeightInPixel;
            // No range check is made, so zero, negative or NaN values pass through unchanged.
            PrincipalDistanceInPixel = principalDistanceInPixel;
            PrincipalPointColumnInPixel = principalPointColumnInPixel;
            PrincipalPointRowInPixel = principalPointRowInPixel;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            // This constant is the key a capture matches in HasProperty and GetProperty.
            // AddProperty refuses a second property with the same key, and the capture constructor
            // keeps only the last one.
            get { return ImagingPropertyType.Intrinsic; }
        }

        /// <inheritdoc />
        public int ImageWidthInPixel { get; }

        /// <inheritdoc />
        public int ImageHeightInPixel { get; }

        /// <inheritdoc />
        public double PrincipalDistanceInPixel { get; }

        /// <inheritdoc />
        public double PrincipalPointColumnInPixel { get; }

        /// <inheritdoc />
        public double PrincipalPointRowInPixel { get; }
    }

    /// <summary>
    /// Lens model and distortion of a camera, <see cref="IImagePropertyIntrinsicDistortion"/>.
    /// </summary>
    public class ImagePropertyIntrinsicDistortion : IImagePropertyIntrinsicDistortion
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyIntrinsicDistortion(LensType lensType, double angularMagnification,
            double symmetricDistortion3, double symmetricDistortion5, double symmetricDistortion7, double symmetricDistortion9,
            double asymmetricDistortionRow, double asymmetricDistortionColumn)
        {
            // The lens type is stored as given. None of the coefficients below is checked against
            // it or cleared because of it.
            LensType = lensType;
            AngularMagnification = angularMagnification;
            // The four symmetric coefficients are kept as separate values. This class never
            // combines or evaluates them.
            SymmetricDistortion3 = symmetricDistortion3;
            SymmetricDistortion5 = symmetricDistortion5;
            SymmetricDistortion7 = symmetricDistortion7;
            SymmetricDistortion9 = symmetricDistortion9;
            // The constructor takes the row term before the column term. Both are doubles, so
            // arguments swapped at a call site still compile and are stored without any error.
            AsymmetricDistortionRow = asymmetricDistortionRow;
            AsymmetricDistortionColumn = asymmetricDistortionColumn;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            // HasProperty and GetProperty on a capture compare against this value, so every
            // instance of this class is found under the same key.
            get { return ImagingPropertyType.IntrinsicDistortion; }
        }

        /// <inheritdoc />
        public LensType LensType { get; }

        /// <inheritdoc />
        public double AngularMagnification { get; }

        /// <inheritdoc />
        public double SymmetricDistortion3 { get; }

        /// <inheritdoc />
        public double SymmetricDistortion5 { get; }

        /// <inheritdoc />
        public double SymmetricDistortion7 { get; }

        /// <inheritdoc />
        public double SymmetricDistortion9 { get; }

        /// <inheritdoc />
        public double AsymmetricDistortionRow { get; }

        /// <inheritdoc />
        public double AsymmetricDistortionColumn { get; }
    }

    /// <summary>
    /// Physical sensor data of a camera, <see cref="IImagePropertyCameraSpecs"/>.
    /// </summary>
    public class ImagePropertyCameraSpecs : IImagePropertyCameraSpecs
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyCameraSpecs(double pixelSize)
        {
            // The pixel size is the only value this property carries, and it is stored without any
            // check.
            PixelSize = pixelSize;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.CameraSpecs; }
        }

        /// <inheritdoc />
        public double PixelSize { get; }
    }

    /// <summary>
    /// Sensor window an image was read from, <see cref="IImagePropertyIntrinsicImage"/>.
    /// </summary>
    public class ImagePropertyIntrinsicImage : IImagePropertyIntrinsicImage
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyIntrinsicImage(int sourceColumn, int sourceRow, int sourceWidth, int sourceHeight, int imageWidth, int imageHeight)
        {
            // The source window is given as column, row, width and height, in that order. The
            // column comes before the row, unlike the row-then-column order used for the
            // distortion terms.
            SourceColumn = sourceColumn;
            SourceRow = sourceRow;
            SourceWidth = sourceWidth;
            SourceHeight = sourceHeight;
            // The output size is kept separately from the source size. A 2000 by 1500 window
            // delivered as a 1000 by 750 image therefore stores both pairs.
            ImageWidth = imageWidth;
            ImageHeight = imageHeight;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            // Because the key is a constant, a capture can hold only one sensor-window property. A
            // second one must be removed before another is added.
            get { return ImagingPropertyType.IntrinsicImage; }
        }

        /// <inheritdoc />
        public int SourceColumn { get; }

        /// <inheritdoc />
        public int SourceRow { get; }

        /// <inheritdoc />
        public int SourceWidth { get; }

        /// <inheritdoc />
        public int SourceHeight { get; }

        /// <inheritdoc />
        public int ImageWidth { get; }

        /// <inheritdoc />
        public int ImageHeight { get; }
    }
}
