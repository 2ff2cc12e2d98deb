/*
 * Sends FireLastMeasurement with no arguments. Serialization writes nothing and parsing only sets
 * Parsed, so function id 37 on interface 14 is all that identifies it.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Cs;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    [Request]
    internal class FireLastMeasurement_Request :
        DeviceRequest<FireLastMeasurement_Request>
    {
        public FireLastMeasurement_Request()
        {
        }

        /// <summary>
        /// Equal to Func_Id and to FireLastMeasurement_Response.Id.
        /// </summary>
        public const byte Id = 37;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 37; } }
        public override String Func_Name { get { return "FireLastMeasurement"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The request carries no measurement data, so nothing is written to the stream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Nothing is read, so Parsed becomes Complete regardless of the reader's contents.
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
