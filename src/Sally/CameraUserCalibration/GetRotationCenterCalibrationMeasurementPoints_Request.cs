/*
 * Request on interface 54 with function Id 3 whose only payload is a CameraId enum. It is written
 * with CalrivoSerializeRoot.WriteEnum and read with ReadEnum, and Parsed becomes Complete after
 * the read. Its reply, GetRotationCenterCalibrationMeasurementPoints_Response, shares Id 3 and the
 * function name and has no body.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Sally.CameraS;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Request]
    internal class GetRotationCenterCalibrationMeasurementPoints_Request : DeviceRequest<GetRotationCenterCalibrationMeasurementPoints_Request>
    {
        #region Variables
        private CameraId cameraId;
        public const byte Id = 3;
        #endregion

        #region Default constructor
        /// <summary>
        /// A request built this way names CameraId.IllegalCameraId until CameraId is set. Sending
        /// it unchanged writes that value.
        /// </summary>
        public GetRotationCenterCalibrationMeasurementPoints_Request()
        {
            cameraId = CameraId.IllegalCameraId;
        }
        #endregion

        #region Constructor
        public GetRotationCenterCalibrationMeasurementPoints_Request(CameraId cameraId)
        {
            this.cameraId = cameraId;
        }
        #endregion

        #region Properties
        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "GetRotationCenterCalibrationMeasurementPoints"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole body is this one enum. ParseBinaryStream must read exactly the same.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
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
                // Single enum read mirroring the write, cast back to CameraId, with count ignored.
                // On failure Parsed is set to Failed and the exception is rethrown.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
