/*
 * Acknowledges FireLastMeasurement without returning any measurement values, so the reply body is
 * empty in both directions. A caller learns only that the instrument answered.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Response]
    internal class FireLastMeasurement_Response :
        DeviceResponse<FireLastMeasurement_Response>
    {
        public FireLastMeasurement_Response()
        {
        }

        /// <summary>
        /// 37, matching FireLastMeasurement_Request and Func_Id.
        /// </summary>
        public const byte Id = 37;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 37; } }
        public override String Func_Name { get { return "FireLastMeasurement"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The reply has no fields, so serialization writes nothing.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parsing consumes no bytes and always sets Parsed to Complete, so the arrival of the
        /// acknowledgment alone counts as success.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
