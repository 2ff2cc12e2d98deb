/*
 * Request message for SetGammaMode on interface 0x33, carrying a camera id and an on/off flag.
 * ToBinaryStream writes the camera id through CalrivoSerializeRoot and then the flag through
 * TBool's own writer, and ParseBinaryStream reads them back in the same order. Func_Id 0x11
 * matches SetGammaMode_Response.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;
using Brimeto.Sally.CameraS;

namespace Brimeto.Sally.CameraDeveloper
{
    [Request]
    internal class SetGammaMode_Request : DeviceRequest<SetGammaMode_Request>
    {
#region private
        private Brimeto.Sally.CameraS.CameraId    cameraId;
        private Brimeto.Types.TBool              enable;
#endregion

        public const byte Id = 0x11;

#region public-constructors
        public SetGammaMode_Request ()
        {
            // A request built with this constructor names IllegalCameraId and asks for gamma off
            // until the properties are set.
            this.cameraId = Brimeto.Sally.CameraS.CameraId.IllegalCameraId;
            this.enable = new Brimeto.Types.TBool(false);
        }

        public SetGammaMode_Request (Brimeto.Sally.CameraS.CameraId cameraId, Brimeto.Types.TBool enable)
        {
            this.cameraId = cameraId;
            this.enable = enable;
        }
#endregion

#region public-properties
        public Brimeto.Sally.CameraS.CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public Brimeto.Types.TBool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x11; } }
        public override string Func_Name { get { return "SetGammaMode"; } }
        public override byte Func_InterfaceId { get { return 0x33; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }
#endregion

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Camera id first, then the flag; ParseBinaryStream must read them in this order.
                CalrivoSerializeRoot.WriteEnum<Brimeto.Sally.CameraS.CameraId>(this.cameraId, writer);
                this.enable.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            try
            {
                // The camera id is read before the flag, matching the order used by
                // ToBinaryStream.
                this.cameraId = (Brimeto.Sally.CameraS.CameraId)CalrivoSerializeRoot.ReadEnum<Brimeto.Sally.CameraS.CameraId>(reader);
                Globals.UnPack(reader, out this.enable);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // If reading the flag fails, cameraId already holds the value just read; Parsed
                // set to Failed is what marks the message unusable.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
#endregion
    }
}
