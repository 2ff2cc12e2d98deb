/*
 * Acknowledges SetCameraTransformMode with no payload. Like its request it is marked obsolete, and
 * it neither writes nor reads any bytes.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
#pragma warning disable 612
    [Obsolete]
#pragma warning restore 612
    internal class SetCameraTransformMode_Response :
        DeviceResponse<SetCameraTransformMode_Response>
    {
        public SetCameraTransformMode_Response()
        {
        }

        /// <summary>
        /// Value 32, shared with SetCameraTransformMode_Request and with Func_Id; it must stay
        /// equal to both.
        /// </summary>
        public const byte Id = 32;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 32; } }
        public override String Func_Name { get { return "SetCameraTransformMode"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The reply echoes nothing back, so the mode that was set is known only from the request.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parsing skips the stream entirely and reports Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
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
