using Brimeto.Contracts.SpatialImaging;

namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// Interior orientation of the camera: sensor size, principal distance and principal point,
    /// all in pixels of the full sensor.
    /// </summary>
    public interface IImagePropertyIntrinsic : IImagingProperty
    {
        /// <summary>Width of the sensor in pixels.</summary>
        int ImageWidthInPixel { get; }

        /// <summary>Height of the sensor in pixels.</summary>
        int ImageHeightInPixel { get; }

        /// <summary>Principal distance (focal length) in pixels.</summary>
        double PrincipalDistanceInPixel { get; }

        /// <summary>Column of the principal point in pixels.</summary>
        double PrincipalPointColumnInPixel { get; }

        /// <summary>Row of the principal point in pixels.</summary>
        double PrincipalPointRowInPixel { get; }
    }

    /// <summary>
    /// Lens model and distortion coefficients of the camera.
    /// </summary>
    public interface IImagePropertyIntrinsicDistortion : IImagingProperty
    {
        /// <summary>Projection model of the lens.</summary>
        LensType LensType { get; }

        /// <summary>Angular magnification of the lens.</summary>
        double AngularMagnification { get; }

        /// <summary>Radial-symmetric distortion coefficient of the 3rd order.</summary>
        double SymmetricDistortion3 { get; }

        /// <summary>Radial-symmetric distortion coefficient of the 5th order.</summary>
        double SymmetricDistortion5 { get; }

        /// <summary>Radial-symmetric distortion coefficient of the 7th order.</summary>
        double SymmetricDistortion7 { get; }

        /// <summary>Radial-symmetric distortion coefficient of the 9th order.</summary>
        double SymmetricDistortion9 { get; }

        /// <summary>Asymmetric (decentring) distortion coefficient along the rows.</summary>
        double AsymmetricDistortionRow { get; }

        /// <summary>Asymmetric (decentring) distortion coefficient along the columns.</summary>
        double AsymmetricDistortionColumn { get; }
    }

    /// <summary>
    /// Physical data of the camera sensor.
    /// </summary>
    public interface IImagePropertyCameraSpecs : IImagingProperty
    {
        /// <summary>Edge length of a pixel, as reported by the instrument (metres).</summary>
        double PixelSize { get; }
    }

    /// <summary>
    /// Which part of the sensor an image was read from and the size it was scaled to.
    /// </summary>
    public interface IImagePropertyIntrinsicImage : IImagingProperty
    {
        /// <summary>First sensor column of the window.</summary>
        int SourceColumn { get; }

        /// <summary>First sensor row of the window.</summary>
        int SourceRow { get; }

        /// <summary>Width of the window in sensor pixels.</summary>
        int SourceWidth { get; }

        /// <summary>Height of the window in sensor pixels.</summary>
        int SourceHeight { get; }

        /// <summary>Width of the delivered image in pixels.</summary>
        int ImageWidth { get; }

        /// <summary>Height of the delivered image in pixels.</summary>
        int ImageHeight { get; }
    }
}
