/*
 * Empty-body response on interface 54 with function Id 1, paired with
 * GetCameraCollimationCalibrationMeasurementPoints_Request by Id and function name. Serialization
 * writes nothing and parsing reads nothing. ParseBinaryStream only sets Parsed to Complete.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Response]
    internal class GetCameraCollimationCalibrationMeasurementPoints_Response : DeviceResponse<GetCameraCollimationCalibrationMeasurementPoints_Response>
    {
        #region Variables
        public const byte Id = 1;
        #endregion

        #region Default constructor
        public GetCameraCollimationCalibrationMeasurementPoints_Response()
        {
        }
        #endregion

        #region Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "GetCameraCollimationCalibrationMeasurementPoints"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
#pragma warning disable IDE0060 // Remove unused parameter
        /// <summary>
        /// Nothing is written, which matches the parse side reading no fields. The body of this
        /// message is empty.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
#pragma warning restore IDE0060 // Remove unused parameter

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The reader is left untouched and count is ignored. Any bytes present are not
                // consumed here.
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
