/*
 * Carries a SetCameraTransformMode request whose whole payload is one CameraTransformMode value.
 * It is written by WriteEnum and read back by ReadEnum with the same type argument, so both sides
 * agree on the encoding. The type is marked Obsolete with no message and no error flag, so
 * existing code can still create and send it.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
#pragma warning disable 612
    [Obsolete]
#pragma warning restore 612
    internal class SetCameraTransformMode_Request :
        DeviceRequest<SetCameraTransformMode_Request>
    {
        public SetCameraTransformMode_Request()
        {
            // Without an argument the mode is Off, so an unconfigured request sends Off rather
            // than an arbitrary value.
            this.mode = CameraTransformMode.Off;
        }

        public SetCameraTransformMode_Request(CameraTransformMode mode)
        {
            this.mode = mode;
        }

        public const byte Id = 32;

        private CameraTransformMode mode;

        public CameraTransformMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 32; } }
        public override String Func_Name { get { return "SetCameraTransformMode"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The shared helper decides the enum's encoding width, not this method;
                // ParseBinaryStream must read with the same type argument.
                CalrivoSerializeRoot.WriteEnum<CameraTransformMode>(this.mode, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // If ReadEnum throws, the assignment is skipped, so mode keeps its previous value
                // and Parsed becomes Failed.
                this.mode = (CameraTransformMode)CalrivoSerializeRoot.ReadEnum<CameraTransformMode>(reader);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
