/*
 * Request on interface 54 with function Id 1 carrying a CameraId and two SphericalAngle values
 * named as the upper-left and lower-right corners. ToBinaryStream writes the camera enum, then the
 * upper-left angle, then the lower-right angle. ParseBinaryStream reads the same three in the same
 * order and sets Parsed to Complete only after all three succeed. Its reply,
 * GetCameraCollimationCalibrationMeasurementPoints_Response, has the same Id and no body.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Request]
    internal class GetCameraCollimationCalibrationMeasurementPoints_Request : DeviceRequest<GetCameraCollimationCalibrationMeasurementPoints_Request>
    {
        #region Variables
        private CameraId cameraId;
        private SphericalAngle upperLeftCorner;
        private SphericalAngle lowerRightCorner;
        public const byte Id = 1;
        #endregion

        #region Default constructor
        /// <summary>
        /// The defaults are an illegal camera and two new angles. A request built this way and
        /// serialized unchanged still writes all three fields.
        /// </summary>
        public GetCameraCollimationCalibrationMeasurementPoints_Request()
        {
            cameraId = CameraId.IllegalCameraId;
            upperLeftCorner = new SphericalAngle();
            lowerRightCorner = new SphericalAngle();
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the arguments as given. Nothing checks that the camera is legal or that the two
        /// corners are in any particular relation.
        /// </summary>
        public GetCameraCollimationCalibrationMeasurementPoints_Request(CameraId cameraId, SphericalAngle upperLeftCorner, SphericalAngle lowerRightCorner)
        {
            this.cameraId = cameraId;
            this.upperLeftCorner = upperLeftCorner;
            this.lowerRightCorner = lowerRightCorner;
        }
        #endregion

        #region Properties
        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }
        public SphericalAngle UpperLeftCorner
        {
            get { return upperLeftCorner; }
            set { upperLeftCorner = value; }
        }
        public SphericalAngle LowerRightCorner
        {
            get { return lowerRightCorner; }
            set { lowerRightCorner = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "GetCameraCollimationCalibrationMeasurementPoints"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
        /// <summary>
        /// The layout is enum, upper-left, lower-right. Swapping the two corner writes without
        /// swapping the reads would exchange the corners silently, because both have the same type.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                upperLeftCorner.ToBinaryStream(writer);
                lowerRightCorner.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The enum must come first on both sides, since the angle reads start at the byte
                // just after it.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out upperLeftCorner);
                Globals.UnPack(reader, out lowerRightCorner);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // On failure, fields read before the error keep their new values, later ones keep
                // their old ones, and Parsed is Failed when the exception is rethrown.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
