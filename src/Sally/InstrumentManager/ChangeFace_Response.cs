/*
 * Reply to the ChangeFace call with no fields; it shares function id 9, interface 14 and the name
 * with ChangeFace_Request, and its stream methods move no data.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class ChangeFace_Response : DeviceResponse<ChangeFace_Response>
    {
        public ChangeFace_Response() { }
        public new const byte Id = 9;
        /// <summary>
        /// The attribute gives false as the default to component-model tooling, which matches what
        /// the getter returns.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 9; } }
        public override string Func_Name { get { return "ChangeFace"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Nothing is read, so short or empty input cannot make this fail. The status
                // becomes Complete and the reader position is unchanged.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
            finally { }
        }
    }
}
