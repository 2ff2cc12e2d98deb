/*
 * Response message for SetRuntimeDataEventRate with no payload; it only identifies the function by
 * the same interface id 0x21 and function id 0x01 as the request. Writing emits no bytes and
 * parsing consumes none, so a reply is marked complete as soon as it is parsed.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;


namespace Brimeto.Sally.Bf52
{
    [Response]
    internal class SetRuntimeDataEventRate_Response : DeviceResponse<SetRuntimeDataEventRate_Response>
    {
        public const byte Id = 0x01;

#region public-constructors
        public SetRuntimeDataEventRate_Response ()
        {
        }
#endregion

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x01; } }
        public override string Func_Name { get { return "SetRuntimeDataEventRate"; } }
        public override byte Func_InterfaceId { get { return 0x21; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // No Fields
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Sets Complete without touching the reader; the Failed branch follows the same
            // pattern as messages that do read fields.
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
