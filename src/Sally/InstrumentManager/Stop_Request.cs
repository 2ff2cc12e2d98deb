/*
 * Request for the Stop call, function 2 on interface 14, with no payload. The class is marked
 * Obsolete, so code that uses it gets a compiler warning.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Obsolete]
    [Request]
    internal class Stop_Request : DeviceRequest<Stop_Request>
    {
        public Stop_Request() { }
        /// <summary>
        /// Hides the base Id with 2, matching Func_Id.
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
                // Nothing is read; success is recorded at once.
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
