/*
 * Empty-body response on interface 54 with function Id 3, paired with
 * GetRotationCenterCalibrationMeasurementPoints_Request by Id and function name. It writes and
 * reads no fields. Parsing only sets Parsed to Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Response]
    internal class GetRotationCenterCalibrationMeasurementPoints_Response : DeviceResponse<GetRotationCenterCalibrationMeasurementPoints_Response>
    {
        #region Variables
        public const byte Id = 3;
        #endregion

        #region Default constructor
        public GetRotationCenterCalibrationMeasurementPoints_Response()
        {
        }
        #endregion

        #region Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "GetRotationCenterCalibrationMeasurementPoints"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
#pragma warning disable IDE0060 // Remove unused parameter
        /// <summary>
        /// Writes nothing, so the body is empty, consistent with ParseBinaryStream consuming no
        /// bytes.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
#pragma warning restore IDE0060 // Remove unused parameter

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The reader is not touched and count is ignored. Any bytes present remain in the
                // stream.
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
