/*
 * Sends GetActiveTracking with no parameters: ToBinaryStream writes nothing, ParseBinaryStream
 * reads nothing, and the tracking state arrives in GetActiveTracking_Response.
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
    internal class GetActiveTracking_Request :
        DeviceRequest<GetActiveTracking_Request>
    {
        public GetActiveTracking_Request()
        {
        }

        /// <summary>
        /// Must equal Func_Id and GetActiveTracking_Response.Id, which are all 34.
        /// </summary>
        public const byte Id = 34;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 34; } }
        public override String Func_Name { get { return "GetActiveTracking"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// There are no fields, so the request body is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parsing has nothing to consume, so it sets Parsed to Complete and leaves the reader
        /// where it was.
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
