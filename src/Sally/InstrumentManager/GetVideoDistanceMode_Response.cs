/*
 * Returns the video distance mode as a single VideoDistanceMode enum. It uses the same WriteEnum
 * and ReadEnum calls as SetVideoDistanceMode_Request, so a value read here can be sent back
 * unchanged in that request. Parsed tracks whether the last parse completed or threw.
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
    internal class GetVideoDistanceMode_Response :
        DeviceResponse<GetVideoDistanceMode_Response>
    {
        public GetVideoDistanceMode_Response()
        {
            // Without an argument the reply holds default(VideoDistanceMode), the same default as
            // SetVideoDistanceMode_Request.
            mode = default(VideoDistanceMode);
        }

        public GetVideoDistanceMode_Response(VideoDistanceMode mode)
        {
            this.mode = mode;
        }

        public const byte Id = 40;

        private VideoDistanceMode mode;

        public VideoDistanceMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 40; } }
        public override String Func_Name { get { return "GetVideoDistanceMode"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // One enum is the whole payload, and ParseBinaryStream must read it with the same
                // type argument.
                CalrivoSerializeRoot.WriteEnum<VideoDistanceMode>(mode, writer);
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
                // A read that throws skips the assignment, so mode is left unchanged and Parsed is
                // set to Failed before the rethrow.
                this.mode = (VideoDistanceMode)CalrivoSerializeRoot.ReadEnum<VideoDistanceMode>(reader);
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
