/*
 * Acknowledges StartBubbleTilt; the reply carries no fields, so serializing emits nothing and
 * parsing reads nothing from the stream.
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
    internal class StartBubbleTilt_Response :
        DeviceResponse<StartBubbleTilt_Response>
    {
        public StartBubbleTilt_Response()
        {
        }

        /// <summary>
        /// Shares the value 30 with StartBubbleTilt_Request and with this class's Func_Id; changing
        /// one without the others leaves them out of step.
        /// </summary>
        public const byte Id = 30;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 30; } }
        public override String Func_Name { get { return "StartBubbleTilt"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Marks the reply Complete without reading, so an acknowledgment with zero payload bytes
        /// parses successfully.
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
