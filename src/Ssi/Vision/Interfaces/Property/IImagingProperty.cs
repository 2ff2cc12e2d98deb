namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// Kind of an <see cref="IImagingProperty"/>; a camera or an image holds at most one property
    /// of each kind.
    /// </summary>
    public enum ImagingPropertyType
    {
        /// <summary>Sensor size, principal distance and principal point, <see cref="IImagePropertyIntrinsic"/>.</summary>
        Intrinsic = 0,

        /// <summary>Lens model and distortion, <see cref="IImagePropertyIntrinsicDistortion"/>.</summary>
        IntrinsicDistortion = 1,

        /// <summary>Pixel size, <see cref="IImagePropertyCameraSpecs"/>.</summary>
        CameraSpecs = 2,

        /// <summary>Sensor window the image was read from, <see cref="IImagePropertyIntrinsicImage"/>.</summary>
        IntrinsicImage = 3,

        /// <summary>Pose of the camera in the telescope, <see cref="IImagePropertyExtrinsicCameraRelativeToTelescope"/>.</summary>
        ExtrinsicCameraRelativeToTelescope = 4,

        /// <summary>Pose of the telescope in the instrument, <see cref="IImagePropertyExtrinsicTelescopeRelativeToInstrument"/>.</summary>
        ExtrinsicTelescopeRelativeToInstrument = 5,

        /// <summary>Pose of the distance meter in the telescope, <see cref="IImagePropertyExtrinsicEdmRelativeToTelescope"/>.</summary>
        ExtrinsicEdmRelativeToTelescope = 6,

        /// <summary>Distance measured when the image was taken, <see cref="IImagePropertySlopeDistance"/>.</summary>
        SlopeDistance = 7,

        /// <summary>Mirroring of the image, <see cref="IImagePropertyFlip"/>.</summary>
        Flip = 8,

        /// <summary>White balance used, <see cref="IImagePropertyWhiteBalance"/>.</summary>
        WhiteBalance = 9,

        /// <summary>Optical zoom step, <see cref="IImagePropertyOpticalZoomStep"/>.</summary>
        OpticalZoomStep = 10,

        /// <summary>Digital zoom step, <see cref="IImagePropertyDigitalZoomStep"/>.</summary>
        DigitalZoomStep = 11,

        /// <summary>Collimation calibration of the camera, <see cref="ICameraImagePropertyCalibration"/>.</summary>
        Calibration = 12,

        /// <summary>Auto-focus calibration of the camera, <see cref="ICameraImagePropertyAutoFocusCalibration"/>.</summary>
        AutoFocusCalibration = 13,

        /// <summary>Mounting of the camera, <see cref="ICameraImagePropertyOrientation"/>.</summary>
        Orientation = 14,

        /// <summary>Serial number of the camera, <see cref="ICameraImagePropertySerialNumber"/>.</summary>
        SerialNumber = 15,

        /// <summary>Instrument's identifier of the camera, <see cref="ICameraImagePropertyCameraId"/>.</summary>
        CameraId = 16,
    }

    /// <summary>
    /// A fact about a camera or an image needed to evaluate it photogrammetrically.
    /// </summary>
    public interface IImagingProperty
    {
        /// <summary>
        /// Kind of the property.
        /// </summary>
        ImagingPropertyType ImagingPropertyType { get; }
    }
}
