/*
 * Response message for SetGammaMode with no payload, sharing interface id 0x33 and function id
 * 0x11 with its request. Serializing writes nothing and parsing reads nothing, so a parsed reply
 * is complete immediately.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;


namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetGammaMode_Response : DeviceResponse<SetGammaMode_Response>
    {
        public const byte Id = 0x11;

#region public-constructors
        public SetGammaMode_Response ()
        {
        }
#endregion

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x11; } }
        public override string Func_Name { get { return "SetGammaMode"; } }
        public override byte Func_InterfaceId { get { return 0x33; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // No Fields
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // No bytes are consumed from the reader; the Complete/Failed handling keeps the shape
            // used by messages with fields.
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
