namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// Collimation calibration of a camera: the angles by which its line of sight deviates from
    /// the telescope's.
    /// </summary>
    public interface ICameraImagePropertyCalibration : IImagingProperty
    {
        /// <summary>Horizontal collimation error (radians).</summary>
        double HorizontalCollimationError { get; }

        /// <summary>Vertical collimation error (radians).</summary>
        double VerticalCollimationError { get; }
    }

    /// <summary>
    /// Auto-focus calibration of a camera: the focus offsets found in each face.
    /// </summary>
    public interface ICameraImagePropertyAutoFocusCalibration : IImagingProperty
    {
        /// <summary>Focus offset in face 1.</summary>
        double OffsetFace1 { get; }

        /// <summary>Focus offset in face 2.</summary>
        double OffsetFace2 { get; }
    }

    /// <summary>
    /// How a camera is mounted, e.g. "Centrical", "Excentrical", "Downward" or "Virtual".
    /// </summary>
    public interface ICameraImagePropertyOrientation : IImagingProperty
    {
        /// <summary>The mounting.</summary>
        string Orientation { get; }
    }

    /// <summary>
    /// Serial number of a camera.
    /// </summary>
    public interface ICameraImagePropertySerialNumber : IImagingProperty
    {
        /// <summary>The serial number.</summary>
        string SerialNumber { get; }
    }

    /// <summary>
    /// The instrument's identifier of the camera that took an image.
    /// </summary>
    public interface ICameraImagePropertyCameraId : IImagingProperty
    {
        /// <summary>The identifier.</summary>
        int CameraId { get; }
    }
}
