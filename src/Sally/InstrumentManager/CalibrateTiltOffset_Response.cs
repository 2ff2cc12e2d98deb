/*
 * Acknowledges CalibrateTiltOffset with no result fields, so writing and reading it never touch
 * the stream. Among these messages, only GetTiltCalibrationOffset_Response exposes the tilt offset
 * itself.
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
    internal class CalibrateTiltOffset_Response :
        DeviceResponse<CalibrateTiltOffset_Response>
    {
        public CalibrateTiltOffset_Response()
        {
        }

        /// <summary>
        /// 35, equal to Func_Id and to CalibrateTiltOffset_Request.Id.
        /// </summary>
        public const byte Id = 35;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 35; } }
        public override String Func_Name { get { return "CalibrateTiltOffset"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// This reply carries no calibration result, so there is nothing to write.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Parsing reads no bytes and always finishes with Parsed set to Complete.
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
