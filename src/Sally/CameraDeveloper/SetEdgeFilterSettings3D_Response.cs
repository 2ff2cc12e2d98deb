/*
 * Response message for SetEdgeFilterSettings3D with no payload, identified by interface id 0x33
 * and function id 0x10 like its request. ToBinaryStream writes nothing and ParseBinaryStream reads
 * nothing, so a parsed reply is marked complete straight away.
 */
using System.ComponentModel;
using Brimeto.Types.Devices;
using Brimeto.Types;
using Brimeto.Types.Logger;


namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetEdgeFilterSettings3D_Response : DeviceResponse<SetEdgeFilterSettings3D_Response>
    {
        public const byte Id = 0x10;

#region public-constructors
        public SetEdgeFilterSettings3D_Response ()
        {
        }
#endregion

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 0x10; } }
        public override string Func_Name { get { return "SetEdgeFilterSettings3D"; } }
        public override byte Func_InterfaceId { get { return 0x33; } }
        public override Brimeto.Types.TU16 DefaultTimeOut { get { return new Brimeto.Types.TU16 (0x0000); } }

#region protected
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // No Fields
        }

        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Marks Complete without reading any bytes; the catch mirrors messages that do parse
            // fields.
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
