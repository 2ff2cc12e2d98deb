/*
 * Defines the message pair that sets a camera's video sharpness and turns each message into a
 * binary payload and back. The request holds a camera id and a sharpness value made from an
 * unsigned short. ToBinaryStream and ParseBinaryStream handle these in the same order, so the
 * bytes line up on both sides. The response carries no data. Its parser only records success, and
 * its writer emits nothing. Request and response share the same function id, name, interface id
 * and timeout values, and these must stay matched.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class ChangeVideoSharpness_Request : DeviceRequest<ChangeVideoSharpness_Request>
    {
        #region Public constants

        public const byte Id = 10;

        #endregion
        #region Public constructors

        public ChangeVideoSharpness_Request()
        {
            // Until a caller sets it or a parse fills it in, the camera stays at IllegalCameraId
            // and the sharpness starts at zero.
            cameraId = CameraId.IllegalCameraId;
            sharpness = new TU16((ushort)0);
        }

        public ChangeVideoSharpness_Request(CameraId cameraId, TU16 sharpness)
        {
            this.cameraId = cameraId;
            this.sharpness = sharpness;
        }

        #endregion

        #region Public properties

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public TU16 Sharpness
        {
            get { return sharpness; }
            set { sharpness = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "ChangeVideoSharpness"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The order is camera id, then sharpness. Reordering these lines without changing
                // ParseBinaryStream in the same way would make each side read the other's bytes as
                // the wrong field.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                sharpness.ToBinaryStream(writer);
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
                // On a failed read the camera id may already be overwritten while the sharpness is
                // not. In that case Parsed is set to Failed and the exception is rethrown rather
                // than swallowed.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out sharpness);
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

        private CameraId cameraId;
        private TU16 sharpness;

        #endregion
    }

    [Response]
    internal class ChangeVideoSharpness_Response : DeviceResponse<ChangeVideoSharpness_Response>
    {
        #region Public constants

        public const byte Id = 10;

        #endregion

        #region Public constructors

        public ChangeVideoSharpness_Response()
        {
        }
        #endregion

        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "ChangeVideoSharpness"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The response payload is empty, so parsing cannot fail on content and always ends
                // with Parsed set to Complete.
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
