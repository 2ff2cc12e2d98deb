using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property
{
    /// <summary>
    /// Collimation calibration of a camera, <see cref="ICameraImagePropertyCalibration"/>.
    /// </summary>
    public class CameraImagePropertyCalibration : ICameraImagePropertyCalibration
    {
        /// <summary>
        /// Creates the property (radians).
        /// </summary>
        public CameraImagePropertyCalibration(double horizontalCollimationError, double verticalCollimationError)
        {
            HorizontalCollimationError = horizontalCollimationError;
            VerticalCollimationError = verticalCollimationError;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.Calibration; }
        }

        /// <inheritdoc />
        public double HorizontalCollimationError { get; }

        /// <inheritdoc />
        public double VerticalCollimationError { get; }
    }

    /// <summary>
    /// Auto-focus calibration of a camera, <see cref="ICameraImagePropertyAutoFocusCalibration"/>.
    /// </summary>
    public class CameraImagePropertyAutoFocusCalibration : ICameraImagePropertyAutoFocusCalibration
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public CameraImagePropertyAutoFocusCalibration(double offsetFace1, double offsetFace2)
        {
            OffsetFace1 = offsetFace1;
            OffsetFace2 = offsetFace2;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.AutoFocusCalibration; }
        }

        /// <inheritdoc />
        public double OffsetFace1 { get; }

        /// <inheritdoc />
        public double OffsetFace2 { get; }
    }

    /// <summary>
    /// Mounting of a camera, <see cref="ICameraImagePropertyOrientation"/>.
    /// </summary>
    public class CameraImagePropertyOrientation : ICameraImagePropertyOrientation
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public CameraImagePropertyOrientation(string orientation)
        {
            Orientation = orientation;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.Orientation; }
        }

        /// <inheritdoc />
        public string Orientation { get; }
    }

    /// <summary>
    /// Serial number of a camera, <see cref="ICameraImagePropertySerialNumber"/>.
    /// </summary>
    public class CameraImagePropertySerialNumber : ICameraImagePropertySerialNumber
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public CameraImagePropertySerialNumber(string serialNumber)
        {
            SerialNumber = serialNumber;
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.SerialNumber; }
        }

        /// <inheritdoc />
        public string SerialNumber { get; }
    }

    /// <summary>
    /// The instrument's identifier of a camera, <see cref="ICameraImagePropertyCameraId"/>.
    /// </summary>
    public class CameraImagePropertyCameraId : ICameraImagePropertyCameraId
    {
        /// <summary>
        /// Creates the property.
        /// </summary>
        public CameraImagePropertyCameraId(int cameraId)
        {
            CameraId = cameraId;
        }

        /// <summary>
        /// Creates the property from the camera device's identifier.
        /// </summary>
        internal CameraImagePropertyCameraId(Brimeto.Sally.CameraS.CameraId cameraId)
            : this((int)cameraId)
        {
        }

        /// <inheritdoc />
        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.CameraId; }
        }

        /// <inheritdoc />
        public int CameraId { get; }
    }
}
