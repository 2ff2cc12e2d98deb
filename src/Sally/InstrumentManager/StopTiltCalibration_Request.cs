/*
 * Sends StopTiltCalibration as a command with no body: serialization writes zero bytes and parsing
 * consumes zero, leaving function id 36 on interface 14 as its identity.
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
    internal class StopTiltCalibration_Request :
        DeviceRequest<StopTiltCalibration_Request>
    {
        public StopTiltCalibration_Request()
        {
        }

        /// <summary>
        /// Same value as Func_Id and StopTiltCalibration_Response.Id.
        /// </summary>
        public const byte Id = 36;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 36; } }
        public override String Func_Name { get { return "StopTiltCalibration"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// Stopping takes no arguments, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// There are no parameters to decode, so the result is always Parsed set to Complete.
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
