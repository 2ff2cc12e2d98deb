/*
 * Acknowledges StopTiltCalibration. The reply has no fields, so ToBinaryStream and
 * ParseBinaryStream leave the stream untouched. A caller learns only that the reply arrived, not
 * any state of the calibration.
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
    internal class StopTiltCalibration_Response :
        DeviceResponse<StopTiltCalibration_Response>
    {
        public StopTiltCalibration_Response()
        {
        }

        /// <summary>
        /// 36 here, in Func_Id and in StopTiltCalibration_Request.Id; keep all three equal.
        /// </summary>
        public const byte Id = 36;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 36; } }
        public override String Func_Name { get { return "StopTiltCalibration"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The reply body is empty, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Always ends Complete, because no read is attempted.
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
