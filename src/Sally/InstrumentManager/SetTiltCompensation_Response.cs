/*
 * Empty reply to SetTiltCompensation (function 6, interface 14); neither stream method moves data,
 * and parsing only records success.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;
using System.ComponentModel;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class SetTiltCompensation_Response : DeviceResponse<SetTiltCompensation_Response>
    {
        public SetTiltCompensation_Response() { }
        /// <summary>
        /// Hides the base Id with 6, the same value as Func_Id, so it can be read without an
        /// instance.
        /// </summary>
        public new const byte Id = 6;
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return 6; } }
        public override string Func_Name { get { return "SetTiltCompensation"; } }
        public override byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut
        {
            // 0, the same as the request.
            get { return 0; }
        }
        public override void ToBinaryStream(BinaryWriter writer)
        {

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // No read happens, so empty input parses as Complete.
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
