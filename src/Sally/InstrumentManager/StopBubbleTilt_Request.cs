/*
 * Sends StopBubbleTilt with no payload: ToBinaryStream writes nothing and ParseBinaryStream reads
 * nothing, which leaves function id 31 on interface 14 as the only identifying data.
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
    internal class StopBubbleTilt_Request :
        DeviceRequest<StopBubbleTilt_Request>
    {
        public StopBubbleTilt_Request()
        {
        }

        /// <summary>
        /// Equal to Func_Id and to the Id of StopBubbleTilt_Response.
        /// </summary>
        public const byte Id = 31;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 31; } }
        public override String Func_Name { get { return "StopBubbleTilt"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Because it reads no bytes, parsing can only end Complete, and a caller that relies on
        /// Parsed sees success for any input.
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
