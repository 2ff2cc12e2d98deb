/*
 * Carries two Pixel measurements in a server-side device event on interface 54 with function Id 2.
 * ToBinaryStream writes MeasurementF1 then MeasurementF2. ParseBinaryStream unpacks them through
 * Globals.UnPack in that order and sets Parsed to Complete only after both succeed. The
 * parameterless constructor starts both fields as new Pixel values. The layout follows
 * CollimationCalibrationMeasurementComplete_Event but uses Pixel in place of SphericalAngle.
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
    internal class RotationCenterCalibrationMeasurementComplete_Event : DeviceEventFromServer<RotationCenterCalibrationMeasurementComplete_Event>
    {
        #region Variables
        private Pixel measurementF1;
        private Pixel measurementF2;
        /// <summary>
        /// The value 2 is also used by the StopGetCameraCollimationCalibrationMeasurementPoints
        /// request and response on interface 54. This class differs from them by being a
        /// DeviceEventFromServer.
        /// </summary>
        public const byte Id = 2;
        #endregion

        #region Default constructor
        public RotationCenterCalibrationMeasurementComplete_Event()
        {
            measurementF1 = new Pixel();
            measurementF2 = new Pixel();
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores both pixels as passed, with no checks.
        /// </summary>
        public RotationCenterCalibrationMeasurementComplete_Event(Pixel measurementF1, Pixel measurementF2)
        {
            this.measurementF1 = measurementF1;
            this.measurementF2 = measurementF2;
        }
        #endregion

        #region Properties
        public Pixel MeasurementF1
        {
            get { return measurementF1; }
            set { measurementF1 = value; }
        }
        public Pixel MeasurementF2
        {
            get { return measurementF2; }
            set { measurementF2 = value; }
        }

        public override byte Func_Id { get { return Id; } }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public override string Func_Name { get { return "RotationCenterCalibrationMeasurementComplete"; } }

        public override byte Func_InterfaceId { get { return 54; } }
        #endregion

        #region Binary Serialization
        /// <summary>
        /// The wire layout is F1 then F2, both Pixel. Swapping these writes without swapping the
        /// reads would exchange the measurements with no parse error.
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
                // Reads in the same order as the writes. count is not consulted, so the Pixel
                // unpacking alone decides how many bytes are read.
                Globals.UnPack(reader, out measurementF1);
                Globals.UnPack(reader, out measurementF2);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // After a failure Parsed is Failed and the exception is rethrown. A measurement
                // unpacked before the failure keeps its new value.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
