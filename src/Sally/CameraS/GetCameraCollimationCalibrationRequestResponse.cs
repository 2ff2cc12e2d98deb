/*
 * Defines the message pair that asks for one camera's collimation calibration and carries the
 * result back. The request serializes only a camera id. The response serializes two 64-bit
 * floating values, Ha followed by Va, and parses them back in that order. Each parser sets Parsed
 * to Complete after its last read, or to Failed when a read throws, and then rethrows. Both
 * classes report the same function id, name and interface id, and both use a default timeout of
 * zero.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class GetCameraCollimationCalibration_Request : DeviceRequest<GetCameraCollimationCalibration_Request>
    {
        #region Public constants

        public const byte Id = 15;

        #endregion

        #region Public constructors

        public GetCameraCollimationCalibration_Request()
        {
            // The camera starts as IllegalCameraId, so a request sent without choosing a camera
            // carries that value on the wire.
            cameraId = CameraId.IllegalCameraId;
        }

        public GetCameraCollimationCalibration_Request(CameraId cameraId)
        {
            this.cameraId = cameraId;
        }

        #endregion

        #region Public properties

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "GetCameraCollimationCalibration"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(0); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The camera id is the request's only field, so the request payload is just this
                // enum value.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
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
                // A throw here leaves cameraId unchanged, marks the request Failed and passes the
                // exception to the caller.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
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

        #endregion
    }

    [Response]
    internal class GetCameraCollimationCalibration_Response : DeviceResponse<GetCameraCollimationCalibration_Response>
    {
        #region Public constants

        public const byte Id = 15;

        #endregion

        #region Public constructors

        public GetCameraCollimationCalibration_Response()
        {
            // Ha is built from the literal 0.0, while Va uses TD64's parameterless constructor.
            // Whatever that constructor yields is Va's starting value until it is set or parsed.
            ha = new TD64(0.0);
            va = new TD64();
        }

        public GetCameraCollimationCalibration_Response(TD64 ha, TD64 va)
        {
            this.ha = ha;
            this.va = va;
        }

        #endregion

        #region Public properties

        public TD64 Ha
        {
            get { return ha; }
            set { ha = value; }
        }

        public TD64 Va
        {
            get { return va; }
            set { va = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "GetCameraCollimationCalibration"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(0); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Ha is written before Va, and ParseBinaryStream reads them in that order. Because
                // both values have the same type, swapping them on one side would not fail; the
                // two values would simply trade places.
                ha.ToBinaryStream(writer);
                va.ToBinaryStream(writer);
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
                // If the second read throws, Ha already holds the parsed value while Va keeps its
                // old one, and Parsed is set to Failed.
                Globals.UnPack(reader, out ha);
                Globals.UnPack(reader, out va);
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

        private TD64 ha;
        private TD64 va;

        #endregion
    }

}
