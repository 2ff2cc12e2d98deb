/*
 * Empty reply to Stop (function 2, interface 14), also marked Obsolete so any use draws a compiler
 * warning. It reads and writes nothing.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Obsolete]
    [Response]
    internal class Stop_Response : DeviceResponse<Stop_Response>
    {
        public Stop_Response() { }
        /// <summary>
        /// Constant copy of Func_Id that hides the base Id.
        /// </summary>
        public new const byte Id = 2;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 2; } }
        public override string Func_Name { get { return "Stop"; } }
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
                // Completes without touching the reader or count.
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
