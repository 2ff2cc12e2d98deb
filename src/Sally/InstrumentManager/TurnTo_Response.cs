/*
 * Reply to TurnTo (function 8, interface 14) with no fields; neither stream method moves data.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class TurnTo_Response : DeviceResponse<TurnTo_Response>
    {
        public TurnTo_Response() { }
        /// <summary>
        /// Hides the base Id with 8, equal to Func_Id.
        /// </summary>
        public new const byte Id = 8;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 8; } }
        public override string Func_Name { get { return "TurnTo"; } }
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
                // The reader is left untouched and count is ignored; the status goes straight to
                // Complete.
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
