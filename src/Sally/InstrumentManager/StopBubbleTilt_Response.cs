/*
 * Acknowledges StopBubbleTilt with an empty body; writing and reading it touch no bytes of the
 * stream.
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
    internal class StopBubbleTilt_Response :
        DeviceResponse<StopBubbleTilt_Response>
    {
        public StopBubbleTilt_Response()
        {
        }

        /// <summary>
        /// Shares 31 with StopBubbleTilt_Request and with Func_Id below, and the three must stay
        /// equal.
        /// </summary>
        public const byte Id = 31;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 31; } }
        public override String Func_Name { get { return "StopBubbleTilt"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// Nothing to serialize, because the reply has no properties.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// No field is unpacked, so the reader's position is left unchanged and Parsed is set to
        /// Complete.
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
