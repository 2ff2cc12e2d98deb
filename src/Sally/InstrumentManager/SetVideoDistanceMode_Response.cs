/*
 * Acknowledges SetVideoDistanceMode with an empty body. It does not echo the mode, which can be
 * read back with GetVideoDistanceMode.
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
    internal class SetVideoDistanceMode_Response :
        DeviceResponse<SetVideoDistanceMode_Response>
    {
        public SetVideoDistanceMode_Response()
        {
        }

        /// <summary>
        /// 39, the same as Func_Id and SetVideoDistanceMode_Request.Id; GetVideoDistanceMode uses
        /// the next value, 40.
        /// </summary>
        public const byte Id = 39;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 39; } }
        public override String Func_Name { get { return "SetVideoDistanceMode"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// There are no fields, so nothing is serialized.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parsing reads no bytes and always marks the reply Complete.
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
