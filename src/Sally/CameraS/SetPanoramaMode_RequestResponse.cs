/*
 * Defines the request and response for turning a camera's panorama mode on or off. The request
 * holds a boolean flag and a camera id. Unlike the other camera requests in this folder, it writes
 * and reads the flag before the camera id. The response has no payload, and parsing it only sets
 * Parsed to Complete. Both classes return the same function id, name, interface id and a default
 * timeout of seven.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class SetPanoramaMode_Request : DeviceRequest<SetPanoramaMode_Request>
    {
        #region Public constants

        public const byte Id = 16;

        #endregion
        #region Public constructors

        public SetPanoramaMode_Request()
        {
            // The flag uses TBool's parameterless value, and the camera is IllegalCameraId until
            // one is assigned or parsed.
            active = new TBool();
            cameraId = CameraId.IllegalCameraId;
        }

        public SetPanoramaMode_Request(TBool active, CameraId cameraId)
        {
            this.active = active;
            this.cameraId = cameraId;
        }

        #endregion

        #region Public properties

        public TBool Active
        {
            get { return active; }
            set { active = value; }
        }

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetPanoramaMode"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(7); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Here the flag goes ahead of the camera id, the reverse of the neighbouring
                // requests. ParseBinaryStream follows the same order, so the order must stay the
                // same in both methods.
                active.ToBinaryStream(writer);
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
                // If reading the camera id fails, the flag already holds its new value, Parsed
                // becomes Failed and the exception is rethrown.
                Globals.UnPack(reader, out active);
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

        #region Private variables

        private TBool active;
        private CameraId cameraId;

        #endregion
    }

    [Response]
    internal class SetPanoramaMode_Response : DeviceResponse<SetPanoramaMode_Response>
    {
        #region Public constants

        public const byte Id = 16;

        #endregion
        #region Public constructors

        public SetPanoramaMode_Response()
        {
        }
        #endregion

        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetPanoramaMode"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(7); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The response has an empty payload, so the reader is left untouched and the
                // message is marked complete.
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
