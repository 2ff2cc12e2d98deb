/*
 * Asks for the tilt calibration offset with an empty request; the value comes back as a TiltOffset
 * in GetTiltCalibrationOffset_Response.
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
    internal class GetTiltCalibrationOffset_Request :
        DeviceRequest<GetTiltCalibrationOffset_Request>
    {
        public GetTiltCalibrationOffset_Request()
        {
        }

        /// <summary>
        /// Shared with Func_Id and GetTiltCalibrationOffset_Response.Id, all 38.
        /// </summary>
        public const byte Id = 38;


        [DefaultValue(false)]
        public override Boolean IsInternal { get { return false; } }
        public override Byte Func_Id { get { return 38; } }
        public override String Func_Name { get { return "GetTiltCalibrationOffset"; } }
        public override Byte Func_InterfaceId { get { return 14; } }

        public override TU16 DefaultTimeOut { get { return 0; } }

        /// <summary>
        /// The query has no parameters, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// With no fields to unpack, parsing leaves the reader unmoved and marks the request
        /// Complete.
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
