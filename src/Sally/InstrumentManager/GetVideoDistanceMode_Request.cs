/*
 * Queries the video distance mode with an empty request; the answer arrives as a VideoDistanceMode
 * in GetVideoDistanceMode_Response.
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
    internal class GetVideoDistanceMode_Request :
        DeviceRequest<GetVideoDistanceMode_Request>
    {
        public GetVideoDistanceMode_Request()
        {
        }

        /// <summary>
        /// Equal to Func_Id and to GetVideoDistanceMode_Response.Id, both 40.
        /// </summary>
        public const byte Id = 40;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 40; } }
        public override String Func_Name { get { return "GetVideoDistanceMode"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The query takes no arguments, so nothing is written to the stream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// There is nothing to read, so the request always parses as Complete.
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
