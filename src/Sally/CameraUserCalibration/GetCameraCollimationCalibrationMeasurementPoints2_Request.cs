/*
 * Request on interface 54 with function Id 5 whose whole payload is one CameraId. It is written
 * with CalrivoSerializeRoot.WriteEnum and read back with ReadEnum, after which Parsed becomes
 * Complete. Its reply, GetCameraCollimationCalibrationMeasurementPoints2_Response, shares the Id 5
 * and the function name and carries no body.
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
    internal class GetCameraCollimationCalibrationMeasurementPoints2_Request : DeviceRequest<GetCameraCollimationCalibrationMeasurementPoints2_Request>
    {
        #region Variables
        private CameraId cameraId;
        public const byte Id = 5;
        #endregion

        #region Default constructor
        /// <summary>
        /// A default-constructed request holds CameraId.IllegalCameraId until CameraId is set.
        /// Serializing it unchanged puts that value on the wire.
        /// </summary>
        public GetCameraCollimationCalibrationMeasurementPoints2_Request()
        {
            cameraId = CameraId.IllegalCameraId;
        }
        #endregion

        #region Constructor
        public GetCameraCollimationCalibrationMeasurementPoints2_Request(CameraId cameraId)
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

        public override string Func_Name { get { return "GetCameraCollimationCalibrationMeasurementPoints2"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The single enum is the entire body. ParseBinaryStream expects nothing before or
                // after it.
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
                // This mirrors ToBinaryStream: one enum and nothing else. count is ignored, and
                // the result is cast back to CameraId. On failure Parsed becomes Failed and the
                // exception propagates unchanged.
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
