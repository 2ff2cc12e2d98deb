namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// Pose of one part of the instrument relative to another: a translation in metres and
    /// rotations about the axes in radians.
    /// </summary>
    public interface IImagePropertyExtrinsic : IImagingProperty
    {
        /// <summary>Translation along X (metres).</summary>
        double TranslationX { get; }

        /// <summary>Translation along Y (metres).</summary>
        double TranslationY { get; }

        /// <summary>Translation along Z (metres).</summary>
        double TranslationZ { get; }

        /// <summary>Rotation about X (radians).</summary>
        double RotationX { get; }

        /// <summary>Rotation about Y (radians).</summary>
        double RotationY { get; }

        /// <summary>Rotation about Z (radians).</summary>
        double RotationZ { get; }
    }

    /// <summary>
    /// Pose of the camera relative to the telescope, with the camera's collimation error.
    /// </summary>
    public interface IImagePropertyExtrinsicCameraRelativeToTelescope : IImagePropertyExtrinsic
    {
        /// <summary>Horizontal collimation error of the camera (radians).</summary>
        double HorizontalCollimationError { get; }

        /// <summary>Vertical collimation error of the camera (radians).</summary>
        double VerticalCollimationError { get; }
    }

    /// <summary>
    /// Pose of the telescope relative to the instrument (alidade).
    /// </summary>
    public interface IImagePropertyExtrinsicTelescopeRelativeToInstrument : IImagePropertyExtrinsic
    {
        /// <summary>Trunnion axis error of the instrument (radians).</summary>
        double TrunnionAxisError { get; }
    }

    /// <summary>
    /// Pose of the distance meter relative to the telescope.
    /// </summary>
    public interface IImagePropertyExtrinsicEdmRelativeToTelescope : IImagePropertyExtrinsic
    {
    }
}
