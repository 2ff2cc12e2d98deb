/*
 * Empty-body response on interface 54 with function Id 5, matched to
 * GetCameraCollimationCalibrationMeasurementPoints2_Request by Id and function name. It writes no
 * fields and reads no fields. Parsing only moves Parsed to Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Response]
    internal class GetCameraCollimationCalibrationMeasurementPoints2_Response : DeviceResponse<GetCameraCollimationCalibrationMeasurementPoints2_Response>
    {
        #region Variables
        public const byte Id = 5;
        #endregion

        #region Default constructor
        public GetCameraCollimationCalibrationMeasurementPoints2_Response()
        {
        }
        #endregion

        #region Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "GetCameraCollimationCalibrationMeasurementPoints2"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
#pragma warning disable IDE0060 // Remove unused parameter
        /// <summary>
        /// Nothing is written, so this message has an empty body, matching ParseBinaryStream, which
        /// consumes no bytes.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
#pragma warning restore IDE0060 // Remove unused parameter

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // No bytes are taken from the reader and count is ignored. Any bytes that follow
                // stay unread in the stream.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
