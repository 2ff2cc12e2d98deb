/*
 * Builds the image object handed to clients for one frame or capture. It keeps the pixel stream
 * and its format and attaches imaging properties built from the instrument's ImgProperties2
 * metadata. The base class receives the image size and the camera's properties. The constructor
 * then adds white balance, an optional slope distance, flip, intrinsic calibration, extrinsic
 * poses, the source window and the zoom steps. Lens type and orientation are mapped onto the
 * client-side enums, and values with no mapping throw ArgumentException, so construction fails for
 * such metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Brimeto.Contracts.Common;
using Brimeto.Contracts.SpatialImaging;
using Brimeto.Sally.CameraS;
using WhiteBalanceType = Brimeto.Ssi.Interfaces.Vision.Image.WhiteBalanceType;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Driver.SXSeries.Vision {
    internal class CameraImage : ImageCaptureBase {
        private readonly ImageFormatType _format;
        /// <summary>
        /// Returned unchanged by the Stream property.
        /// </summary>
        private readonly Stream _stream;

        public CameraImage(ImageFormatType type, Stream imageStream, WhiteBalanceType whiteBalance, ImgProperties2 imageProperties, IEnumerable<IImagingProperty> cameraProperties, int digitalZoom, int opticalZoom)
            : base(imageProperties.ImageWidth, imageProperties.ImageHeight, cameraProperties) {
            _format = type;

            AddProperty(new ImagePropertyWhiteBalance(whiteBalance));
            // Slope distance is added only when DistData.Status is 0. The raw value is cast to
            // int, which drops any fraction, and then divided by 100000, so 1234567 becomes
            // 12.34567.
            if (imageProperties.DistData.Status == 0) {
                AddProperty(new ImagePropertySlopeDistance((int)imageProperties.DistData.SlopeDistance / 100000.0));
            }
            // Throws for any orientation other than NotRotated or Rotated180.
            AddProperty(new ImagePropertyFlip(MapFlipType(imageProperties.ImageOrientation)));

            // Any property of the same type already present is removed first, so each intrinsic
            // type appears once and holds this frame's values.
            foreach(var prop in PropertiesFromIntrinsicCamProperties(imageProperties.CameraProperties.Intrinsic)) {
                if(HasProperty(prop.ImagingPropertyType)) {
                    RemoveProperty(GetProperty(prop.ImagingPropertyType));
                }
                AddProperty(prop);
            }

            // The trailing arguments are fixed at 0, here and in the next property, whatever the
            // metadata holds.
            AddProperty(new ImagePropertyExtrinsicCameraRelativeToTelescope(
                imageProperties.CameraProperties.Extrinsic.CameraToTelescope.Translation.X,
                imageProperties.CameraProperties.Extrinsic.CameraToTelescope.Translation.Y,
                imageProperties.CameraProperties.Extrinsic.CameraToTelescope.Translation.Z,
                imageProperties.CameraProperties.Extrinsic.CameraToTelescope.Rotation.RotX,
                imageProperties.CameraProperties.Extrinsic.CameraToTelescope.Rotation.RotY,
                imageProperties.CameraProperties.Extrinsic.CameraToTelescope.Rotation.RotZ,
                0,
                0));

            AddProperty(new ImagePropertyExtrinsicTelescopeRelativeToInstrument(
                imageProperties.CameraProperties.Extrinsic.TelescopeToAlidade.Translation.X,
                imageProperties.CameraProperties.Extrinsic.TelescopeToAlidade.Translation.Y,
                imageProperties.CameraProperties.Extrinsic.TelescopeToAlidade.Translation.Z,
                imageProperties.CameraProperties.Extrinsic.TelescopeToAlidade.Rotation.RotX,
                imageProperties.CameraProperties.Extrinsic.TelescopeToAlidade.Rotation.RotY,
                imageProperties.CameraProperties.Extrinsic.TelescopeToAlidade.Rotation.RotZ,
                0));

            AddProperty(new ImagePropertyExtrinsicEdmRelativeToTelescope(
                 imageProperties.EdmProperties.EdmToTelescope.Translation.X,
                imageProperties.EdmProperties.EdmToTelescope.Translation.Y,
                imageProperties.EdmProperties.EdmToTelescope.Translation.Z,
                imageProperties.EdmProperties.EdmToTelescope.Rotation.RotX,
                imageProperties.EdmProperties.EdmToTelescope.Rotation.RotY,
                imageProperties.EdmProperties.EdmToTelescope.Rotation.RotZ));

            // Records the source window (column, row, width, height) the delivered image was taken
            // from, together with its output size.
            AddProperty(new ImagePropertyIntrinsicImage(imageProperties.SourceColumn, imageProperties.SourceRow, imageProperties.SourceWidth, imageProperties.SourceHeight, imageProperties.ImageWidth, imageProperties.ImageHeight));

            // Zoom steps are added only when positive. Video frames pass 0 for optical zoom, so
            // they never carry that property.
            if (opticalZoom > 0) {
                AddProperty(new ImagePropertyOpticalZoomStep(opticalZoom));
            }

            if (digitalZoom > 0) {
                AddProperty(new ImagePropertyDigitalZoomStep(digitalZoom));
            }

            _stream = imageStream;
        }

        /// <summary>
        /// Lazily yields four properties. Because this is an iterator, a lens type that MapLensType
        /// cannot map throws only when the sequence is enumerated, which in the constructor happens
        /// during the foreach.
        /// </summary>
        public static IEnumerable<IImagingProperty> PropertiesFromIntrinsicCamProperties(IntrinsicCamProperties intrinsicCamProperties)
        {
            yield return new ImagePropertyIntrinsic(
                        intrinsicCamProperties.WidthPixels,
                        intrinsicCamProperties.HeightPixels,
                        intrinsicCamProperties.PrincipalDistanceInPixels,
                        intrinsicCamProperties.PrincipalPointColumnInPixels,
                        intrinsicCamProperties.PrincipalPointRowInPixels);

            yield return new ImagePropertyIntrinsicDistortion(
                MapLensType(intrinsicCamProperties.LensType),
                intrinsicCamProperties.AngularMagnification,
                intrinsicCamProperties.LensDistorsion.Symmetric3,
                intrinsicCamProperties.LensDistorsion.Symmetric5,
                intrinsicCamProperties.LensDistorsion.Symmetric7,
                intrinsicCamProperties.LensDistorsion.Symmetric9,
                intrinsicCamProperties.LensDistorsion.AsymmetricRow,
                intrinsicCamProperties.LensDistorsion.AsymmetricCol);

            yield return new ImagePropertyCameraSpecs(intrinsicCamProperties.PixelSize);
            yield return new CameraImagePropertyCameraId(intrinsicCamProperties.CameraId);
        }

        private static Brimeto.Contracts.SpatialImaging.LensType MapLensType(Brimeto.Sally.CameraS.LensType lensType) {
            switch(lensType) {
                case Brimeto.Sally.CameraS.LensType.RectiLinearLens:
                    return Brimeto.Contracts.SpatialImaging.LensType.RectiLinear;
                case Brimeto.Sally.CameraS.LensType.FThetaLens:
                    // The f-theta lens is mapped to the equidistant model.
                    return Brimeto.Contracts.SpatialImaging.LensType.Equidistant;
                default:
                    throw new ArgumentException("lensType");
            }
        }

        private static FlipType MapFlipType(ImageOrientation imageOrientation) {
            switch(imageOrientation) {
                case ImageOrientation.NotRotated:
                    return FlipType.None;
                case ImageOrientation.Rotated180:
                    // A 180-degree rotation is reported as a vertical flip.
                    return FlipType.Vertical;
            }
            throw new ArgumentException("imageOrientation");            
        }

        public override Stream Stream {
            get { return _stream; }
        }

        public override ImageFormatType Format {
            get { return _format; } 
        }
    }
}
