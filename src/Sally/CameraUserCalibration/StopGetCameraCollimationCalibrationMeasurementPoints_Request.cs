/*
 * Request on interface 54 with function Id 2 that carries no fields. ToBinaryStream writes nothing
 * and ParseBinaryStream reads nothing and only marks Parsed Complete. Its reply,
 * StopGetCameraCollimationCalibrationMeasurementPoints_Response, shares Id 2 and the function
 * name.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [Request]
    internal class StopGetCameraCollimationCalibrationMeasurementPoints_Request : DeviceRequest<StopGetCameraCollimationCalibrationMeasurementPoints_Request>
    {
        #region Variables
        /// <summary>
        /// The number 2 is also the Id of RotationCenterCalibrationMeasurementComplete_Event on the
        /// same interface. That class is an event type rather than a request.
        /// </summary>
        public const byte Id = 2;
        #endregion

        #region Default constructor
        public StopGetCameraCollimationCalibrationMeasurementPoints_Request()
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
        /// Writes nothing, so the request body is empty. This matches the parse side below.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }
#pragma warning restore IDE0060 // Remove unused parameter

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // No bytes are read and count is ignored. Only the Parsed status changes here.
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
