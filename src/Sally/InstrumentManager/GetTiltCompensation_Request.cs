/*
 * Request for GetTiltCompensation, function 7 on interface 14, with no arguments. The current
 * State comes back in GetTiltCompensation_Response.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class GetTiltCompensation_Request : DeviceRequest<GetTiltCompensation_Request>
    {
        public GetTiltCompensation_Request() { }
        /// <summary>
        /// Hides the base Id with 7, the same number Func_Id returns.
        /// </summary>
        public new const byte Id = 7;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 7; } }
        public override string Func_Name { get { return "GetTiltCompensation"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            get { return 0; }
        }
        /// <summary>
        /// Empty body: the payload is zero bytes.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Completes without reading, whatever count says.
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
