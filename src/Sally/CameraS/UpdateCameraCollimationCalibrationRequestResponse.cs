/*
 * Builds the request that sends two spherical-angle measurements for one camera to update its
 * collimation calibration, and the empty response that acknowledges it. The request serializes a
 * camera id, then MeasurementF1, then MeasurementF2, and the parser reads them back in the same
 * order. The response writes nothing and parses nothing beyond setting Parsed to Complete. Both
 * classes share the same function id, name and interface id, and use a default timeout of zero.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class UpdateCameraCollimationCalibration_Request : DeviceRequest<UpdateCameraCollimationCalibration_Request>
    {
        #region Public constants

        public const byte Id = 17;

        #endregion
        #region Public constructors

        public UpdateCameraCollimationCalibration_Request()
        {
            // The camera starts as IllegalCameraId, and both measurements start from
            // SphericalAngle's parameterless constructor.
            cameraId = CameraId.IllegalCameraId;
            measurementF1 = new SphericalAngle();
            measurementF2 = new SphericalAngle();
        }

        public UpdateCameraCollimationCalibration_Request(CameraId cameraId, SphericalAngle measurementF1, SphericalAngle measurementF2)
        {
            this.cameraId = cameraId;
            this.measurementF1 = measurementF1;
            this.measurementF2 = measurementF2;
        }

        #endregion
        #region Public properties

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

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

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "UpdateCameraCollimationCalibration"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(0); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The order is camera id, MeasurementF1, MeasurementF2. Both measurements have the
                // same type, so swapping them on one side only would not throw; it would silently
                // exchange the two measurements.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                // Each SphericalAngle writes itself through its own ToBinaryStream, so its
                // internal layout comes from that type and not from this class.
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
                // If a read throws, the fields already read keep their new values, Parsed is set
                // to Failed and the exception is rethrown to the caller.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out measurementF1);
                Globals.UnPack(reader, out measurementF2);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion

        #region Private variables

        private CameraId cameraId;
        private SphericalAngle measurementF1;
        private SphericalAngle measurementF2;

        #endregion
    }

    [Response]
    internal class UpdateCameraCollimationCalibration_Response : DeviceResponse<UpdateCameraCollimationCalibration_Response>
    {
        #region Public constants

        public const byte Id = 17;

        #endregion

        #region Public constructors

        public UpdateCameraCollimationCalibration_Response()
        {
        }
        #endregion

        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "UpdateCameraCollimationCalibration"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(0); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The payload is empty, so the reader is left where it is and the response is
                // marked as parsed.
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
