/*
 * Reply to Measure (function 1, interface 14) with no fields; neither stream method moves data,
 * and parsing only sets the status.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class Measure_Response : DeviceResponse<Measure_Response>
    {
        public Measure_Response() { }
        /// <summary>
        /// Constant equal to Func_Id that hides the inherited Id, so the value can be read as
        /// Measure_Response.Id.
        /// </summary>
        public new const byte Id = 1;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 1; } }
        public override string Func_Name { get { return "Measure"; } }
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
                // No bytes are consumed, whatever count is, so any payload that arrives is left in
                // the reader.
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
