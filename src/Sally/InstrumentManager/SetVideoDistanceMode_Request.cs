/*
 * Sends SetVideoDistanceMode carrying one VideoDistanceMode value, which the shared enum helpers
 * write and read with the same type argument. Its response is empty. GetVideoDistanceMode_Request
 * and its response read the mode back in the same encoding.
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
    internal class SetVideoDistanceMode_Request :
        DeviceRequest<SetVideoDistanceMode_Request>
    {
        public SetVideoDistanceMode_Request()
        {
            // A request built without an argument holds default(VideoDistanceMode), and that value
            // is written if Mode is never set.
            this.mode = default(VideoDistanceMode);
        }

        public SetVideoDistanceMode_Request(VideoDistanceMode mode)
        {
            this.mode = mode;
        }

        public const byte Id = 39;

        private VideoDistanceMode mode;

        public VideoDistanceMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 39; } }
        public override String Func_Name { get { return "SetVideoDistanceMode"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The mode is the entire payload, and GetVideoDistanceMode_Response writes the
                // same enum the same way.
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
                // If ReadEnum throws, mode is not assigned, so it keeps its prior value while
                // Parsed becomes Failed.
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
