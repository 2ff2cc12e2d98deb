/*
 * Sends a CalibrateTiltOffset request carrying one parameter, the CalibrationPoints choice. It is
 * serialized as a single enum value by the shared writer and read back by the matching reader.
 * CalibrateTiltOffset_Response carries no data, so this value is the only data exchanged.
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
    internal class CalibrateTiltOffset_Request :
        DeviceRequest<CalibrateTiltOffset_Request>
    {
        public CalibrateTiltOffset_Request()
        {
            // Without an argument the field holds default(CalibrationPoints), and that is the
            // value an unconfigured request sends.
            this.numberOfPoints = default(CalibrationPoints);
        }

        public CalibrateTiltOffset_Request(CalibrationPoints numberOfPoints)
        {
            this.numberOfPoints = numberOfPoints;
        }

        public const byte Id = 35;

        private CalibrationPoints numberOfPoints;

        public CalibrationPoints NumberOfPoints
        {
            get { return this.numberOfPoints; }
            set { this.numberOfPoints = value; }
        }

        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 35; } }
        public override String Func_Name { get { return "CalibrateTiltOffset"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The enum is the whole payload; ParseBinaryStream reads it with the same type
                // argument so the widths agree.
                CalrivoSerializeRoot.WriteEnum<CalibrationPoints>(this.numberOfPoints, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // When ReadEnum throws, numberOfPoints is left as it was and Parsed is set to
                // Failed before the rethrow.
                this.numberOfPoints = (CalibrationPoints)CalrivoSerializeRoot.ReadEnum<CalibrationPoints>(reader);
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
