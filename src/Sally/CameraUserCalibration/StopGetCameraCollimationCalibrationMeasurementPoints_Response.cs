/*
 * Empty-body response on interface 54 with function Id 2, paired with
 * StopGetCameraCollimationCalibrationMeasurementPoints_Request by Id and function name. It writes
 * and reads no fields. ParseBinaryStream only sets Parsed to Complete, so receiving it carries
 * nothing beyond what the base type handles.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Response]
    internal class StopGetCameraCollimationCalibrationMeasurementPoints_Response : DeviceResponse<StopGetCameraCollimationCalibrationMeasurementPoints_Response>
    {
        #region Variables
        /// <summary>
        /// Must equal the request's Id 2, the same way each request and response pair in this
        /// interface shares one Id.
        /// </summary>
        public const byte Id = 2;
        #endregion

        #region Default constructor
        public StopGetCameraCollimationCalibrationMeasurementPoints_Response()
        {
        }
        #endregion

        #region Properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override byte Func_Id { get { return Id; } }

        public override string Func_Name { get { return "StopGetCameraCollimationCalibrationMeasurementPoints"; } }

        public override byte Func_InterfaceId { get { return 54; } }

        public override TU16 DefaultTimeOut { get { return 0; } }
        #endregion

        #region Binary Serialization
#pragma warning disable IDE0060 // Remove unused parameter
        /// <summary>
        /// Writes nothing, so the response body is empty, in step with ParseBinaryStream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
#pragma warning restore IDE0060 // Remove unused parameter

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Leaves the reader untouched and ignores count. Any bytes present are not
                // consumed.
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
