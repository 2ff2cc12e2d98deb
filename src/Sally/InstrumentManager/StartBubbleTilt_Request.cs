/*
 * Sends StartBubbleTilt with an empty payload: ToBinaryStream writes no bytes and
 * ParseBinaryStream consumes none, so only function id 30 on interface 14 distinguishes it.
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
    internal class StartBubbleTilt_Request :
        DeviceRequest<StartBubbleTilt_Request>
    {
        public StartBubbleTilt_Request()
        {
        }

        /// <summary>
        /// Must match Func_Id and the Id of StartBubbleTilt_Response, which also uses 30.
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
        /// With no fields to read, parsing cannot fail on data and always ends with Parsed set to
        /// Complete, whatever the stream holds.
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
