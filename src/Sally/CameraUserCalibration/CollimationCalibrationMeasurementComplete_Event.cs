/*
 * Carries two SphericalAngle measurements in a server-side device event on interface 54 with
 * function Id 1. ToBinaryStream writes MeasurementF1 and then MeasurementF2. ParseBinaryStream
 * reads them back in that same order through Globals.UnPack and sets Parsed to Complete only after
 * both reads succeed. The parameterless constructor starts both fields as new SphericalAngle
 * values, so there is something to write before either is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraUserCalibration
{
    [DeviceEvent]
    internal class CollimationCalibrationMeasurementComplete_Event : DeviceEventFromServer<CollimationCalibrationMeasurementComplete_Event>
    {
        #region Variables
        private SphericalAngle measurementF1;
        private SphericalAngle measurementF2;
        /// <summary>
        /// The value 1 is also the Id of the GetCameraCollimationCalibrationMeasurementPoints
        /// request and response on the same interface. This class differs from them by deriving
        /// from DeviceEventFromServer.
        /// </summary>
        public const byte Id = 1;
        #endregion

        #region Default constructor
        public CollimationCalibrationMeasurementComplete_Event()
        {
            measurementF1 = new SphericalAngle();
            measurementF2 = new SphericalAngle();
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores both angles exactly as passed, with no checks.
        /// </summary>
        public CollimationCalibrationMeasurementComplete_Event(SphericalAngle measurementF1, SphericalAngle measurementF2)
        {
            this.measurementF1 = measurementF1;
            this.measurementF2 = measurementF2;
        }
        #endregion

        #region Properties
        public SphericalAngle MeasurementF1
        {
            get { return measurementF1; }
            set { measurementF1 = value; }
        }
        public SphericalAngle MeasurementF2
        {
            get { return measurementF2; }
            set { measurementF2 = value; }
        }

        public override byte Func_Id { get { return Id; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "CollimationCalibrationMeasurementComplete"; } }

        public override byte Func_InterfaceId { get { return 54; } }
        #endregion

        #region Binary Serialization
        /// <summary>
        /// Field order here is the wire layout, F1 then F2. Any reorder must be mirrored in
        /// ParseBinaryStream, or each angle is read into the other's field.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                measurementF1.ToBinaryStream(writer);
                measurementF2.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads in the order ToBinaryStream writes. count is not consulted, so the
                // unpacked types alone decide how many bytes are consumed.
                Globals.UnPack(reader, out measurementF1);
                Globals.UnPack(reader, out measurementF2);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A failure marks Parsed as Failed and rethrows with the stack trace kept. If F2
                // fails, F1 already holds its newly unpacked value.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
