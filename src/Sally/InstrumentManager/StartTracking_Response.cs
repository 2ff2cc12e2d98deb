/*
 * Reply to StartTracking (function 3, interface 14) with no fields; it writes and reads nothing.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class StartTracking_Response : DeviceResponse<StartTracking_Response>
    {
        public StartTracking_Response() { }
        /// <summary>
        /// Compile-time copy of Func_Id that hides the inherited Id.
        /// </summary>
        public new const byte Id = 3;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 3; } }
        public override string Func_Name { get { return "StartTracking"; } }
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
                // Completes without reading, so count and any bytes in the reader are ignored.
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
