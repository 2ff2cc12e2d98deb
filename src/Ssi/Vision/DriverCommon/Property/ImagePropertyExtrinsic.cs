using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property
{
    /// <summary>
    /// Base of the pose properties, <see cref="IImagePropertyExtrinsic"/>.
    /// </summary>
    public abstract class ImagePropertyExtrinsic : IImagePropertyExtrinsic
    {
        /// <summary>
        /// Creates the pose: translation in metres, rotations in radians.
        /// </summary>
        protected ImagePropertyExtrinsic(double translationX, double translationY, double translationZ,
            double rotationX, double rotationY, double rotationZ)
        {
            TranslationX = translationX;
            TranslationY = translationY;
            TranslationZ = translationZ;
            RotationX = rotationX;
            RotationY = rotationY;
            RotationZ = rotationZ;
        }

        /// <inheritdoc />
        public abstract ImagingPropertyType ImagingPropertyType { get; }

        /// <inheritdoc />
        public double TranslationX { get; }

        /// <inheritdoc />
        public double TranslationY { get; }

        /// <inheritdoc />
        public double TranslationZ { get; }

        /// <inheritdoc />
        public double RotationX { get; }

        /// <inheritdoc />
        public double RotationY { get; }

        /// <inheritdoc />
        public double RotationZ { get; }
    }

    /// <summary>
    /// Pose of the camera relative to the telescope, <see cref="IImagePropertyExtrinsicCameraRelativeToTelescope"/>.
    /// </summary>
    public class ImagePropertyExtrinsicCameraRelativeToTelescope : ImagePropertyExtrinsic, IImagePropertyExtrinsicCameraRelativeToTelescope
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyExtrinsicCameraRelativeToTelescope(double translationX, double translationY, double translationZ,
            double rotationX, double rotationY, double rotationZ, double horizontalCollimationError, double verticalCollimationError)
            : base(translationX, translationY, translationZ, rotationX, rotationY, rotationZ)
        {
            HorizontalCollimationError = horizontalCollimationError;
            VerticalCollimationError = verticalCollimationError;
        }

        /// <inheritdoc />
        public override ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.ExtrinsicCameraRelativeToTelescope; }
        }

        /// <inheritdoc />
        public double HorizontalCollimationError { get; }

        /// <inheritdoc />
        public double VerticalCollimationError { get; }
    }

    /// <summary>
    /// Pose of the telescope relative to the instrument, <see cref="IImagePropertyExtrinsicTelescopeRelativeToInstrument"/>.
    /// </summary>
    public class ImagePropertyExtrinsicTelescopeRelativeToInstrument : ImagePropertyExtrinsic, IImagePropertyExtrinsicTelescopeRelativeToInstrument
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyExtrinsicTelescopeRelativeToInstrument(double translationX, double translationY, double translationZ,
            double rotationX, double rotationY, double rotationZ, double trunnionAxisError)
            : base(translationX, translationY, translationZ, rotationX, rotationY, rotationZ)
        {
            TrunnionAxisError = trunnionAxisError;
        }

        /// <inheritdoc />
        public override ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.ExtrinsicTelescopeRelativeToInstrument; }
        }

        /// <inheritdoc />
        public double TrunnionAxisError { get; }
    }

    /// <summary>
    /// Pose of the distance meter relative to the telescope, <see cref="IImagePropertyExtrinsicEdmRelativeToTelescope"/>.
    /// </summary>
    public class ImagePropertyExtrinsicEdmRelativeToTelescope : ImagePropertyExtrinsic, IImagePropertyExtrinsicEdmRelativeToTelescope
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public ImagePropertyExtrinsicEdmRelativeToTelescope(double translationX, double translationY, double translationZ,
            double rotationX, double rotationY, double rotationZ)
            : base(translationX, translationY, translationZ, rotationX, rotationY, rotationZ)
        {
        }

        /// <inheritdoc />
        public override ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.ExtrinsicEdmRelativeToTelescope; }
        }
    }
}
