/*
 * Builds the request and response messages for changing one camera's video brightness, and turns
 * each of them into a binary payload and back. The request carries a camera id and a brightness
 * value made from a short, written in that order. Its parser has to read them back in the same
 * order. The response has an empty payload: writing adds nothing, and parsing only marks it
 * complete. Both classes report the same function id, name, interface id and default timeout, so a
 * change to one side should be made on the other as well.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class ChangeVideoBrightness_Request : DeviceRequest<ChangeVideoBrightness_Request>
    {
        #region Public constants

        public const byte Id = 7;

        #endregion

        #region Public constructors

        public ChangeVideoBrightness_Request()
        {
            // The parameterless constructor sets the camera to IllegalCameraId and the brightness
            // to zero, so an instance made only for parsing holds defined values before
            // ParseBinaryStream fills it.
            cameraId = CameraId.IllegalCameraId;
            brightness = new TS16((short)0);
        }

        public ChangeVideoBrightness_Request(CameraId cameraId, TS16 brightness)
        {
            this.cameraId = cameraId;
            this.brightness = brightness;
        }

        #endregion

        #region Public properties

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public TS16 Brightness
        {
            get { return brightness; }
            set { brightness = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "ChangeVideoBrightness"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The camera id is written first and the brightness second. ParseBinaryStream
                // reads them in this same order, so any new field must go in the same place in
                // both methods.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                brightness.ToBinaryStream(writer);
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
                // If a read throws here or below, the fields already read keep their new values,
                // Parsed becomes Failed and the exception still reaches the caller.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out brightness);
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
        private TS16 brightness;

        #endregion
    }

    [Response]
    internal class ChangeVideoBrightness_Response : DeviceResponse<ChangeVideoBrightness_Response>
    {
        #region Public constants

        public const byte Id = 7;

        #endregion

        #region Public constructors

        public ChangeVideoBrightness_Response()
        {
        }
        #endregion
        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "ChangeVideoBrightness"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Nothing is read from the reader, so any bytes passed in stay unread and the
                // response counts as parsed at once.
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
