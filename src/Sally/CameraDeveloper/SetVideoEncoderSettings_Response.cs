/*
 * Response message for SetVideoEncoderSettings with no payload, sharing interface id 0x33 and
 * function id 0x12 with its request. Nothing is written or read, so a parsed reply is marked
 * complete at once.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;


namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetVideoEncoderSettings_Response : DeviceResponse<SetVideoEncoderSettings_Response>
    {
        public const byte Id = 0x12;

#region public-constructors
        public SetVideoEncoderSettings_Response ()
        {
        }
#endregion

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x12; } }
        public override string Func_Name { get { return "SetVideoEncoderSettings"; } }
        public override byte Func_InterfaceId { get { return 0x33; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // No Fields
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Marks Complete without reading from the stream; the catch keeps the pattern of
            // messages that parse fields.
            try
            {
                // No Fields
                this.Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
#endregion
    }
}
