/*
 * Request on interface 54 with function Id 4 whose only payload is a CameraId. Its answer,
 * GetRegionOfInterestSize_Response, carries a width and a height. The enum is written with
 * CalrivoSerializeRoot.WriteEnum and read back with ReadEnum, after which Parsed becomes Complete.
 * A read failure sets Parsed to Failed and rethrows.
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
    internal class GetRegionOfInterestSize_Request : DeviceRequest<GetRegionOfInterestSize_Request>
    {
        #region Variables
        private CameraId cameraId;
        public const byte Id = 4;
        #endregion

        #region Default constructor
        /// <summary>
        /// Starts at IllegalCameraId, so a specific camera has to be supplied through CameraId or
        /// the other constructor.
        /// </summary>
        public GetRegionOfInterestSize_Request()
        {
            cameraId = CameraId.IllegalCameraId;
        }
        #endregion

        #region Constructor
        public GetRegionOfInterestSize_Request(CameraId cameraId)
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

        public override string Func_Name { get { return "GetRegionOfInterestSize"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The one enum is the full body. The parse side reads exactly this and no more.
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
                // Mirrors ToBinaryStream with a single enum read. count is not consulted, and the
                // value is cast back to CameraId.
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
