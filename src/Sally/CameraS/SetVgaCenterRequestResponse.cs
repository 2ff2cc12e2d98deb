/*
 * Defines the message pair that sets the VGA centre of a camera image along with a zoom factor.
 * The request serializes a camera id, a 16-bit column, a 16-bit row and a 32-bit zoom factor, in
 * that order, and parses them back in the same sequence. The response has no payload. Its parser
 * only marks it complete. Both classes report the same function id, name, interface id and default
 * timeout.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class SetVgaCenter_Request : DeviceRequest<SetVgaCenter_Request>
    {
        #region Public constants

        public const byte Id = 13;

        #endregion

        #region Public constructors

        public SetVgaCenter_Request()
        {
            // The camera starts as IllegalCameraId. Column, row and zoom start from the
            // parameterless constructors of their types until they are set or parsed.
            cameraId = CameraId.IllegalCameraId;
            vgaColumn = new TU16();
            vgaRow = new TU16();
            zoomFactor = new TU32();
        }

        public SetVgaCenter_Request(CameraId cameraId, TU16 vgaColumn, TU16 vgaRow, TU32 zoomFactor)
        {
            this.cameraId = cameraId;
            this.vgaColumn = vgaColumn;
            this.vgaRow = vgaRow;
            this.zoomFactor = zoomFactor;
        }

        #endregion

        #region Public properties

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public TU16 VgaColumn
        {
            get { return vgaColumn; }
            set { vgaColumn = value; }
        }

        public TU16 VgaRow
        {
            get { return vgaRow; }
            set { vgaRow = value; }
        }

        public TU32 ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetVgaCenter"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The fields have different widths, so if this order differs from the one in
                // ParseBinaryStream, every field after the mismatch is read at the wrong offset.
                // Column comes before row; swapping those two alone would not change the byte
                // count, but it would transpose the centre.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                vgaColumn.ToBinaryStream(writer);
                vgaRow.ToBinaryStream(writer);
                zoomFactor.ToBinaryStream(writer);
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
                // A throw at any step leaves the fields already read updated and the rest
                // unchanged. Parsed becomes Failed and the exception propagates.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out vgaColumn);
                Globals.UnPack(reader, out vgaRow);
                Globals.UnPack(reader, out zoomFactor);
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
        private TU16 vgaColumn;
        private TU16 vgaRow;
        private TU32 zoomFactor;

        #endregion
    }

    [Response]
    internal class SetVgaCenter_Response : DeviceResponse<SetVgaCenter_Response>
    {
        #region Public constants

        public const byte Id = 13;

        #endregion
        #region Public constructors

        public SetVgaCenter_Response()
        {
        }
        #endregion

        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetVgaCenter"; } }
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
                // Nothing is read, so the response is complete as soon as this runs.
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
