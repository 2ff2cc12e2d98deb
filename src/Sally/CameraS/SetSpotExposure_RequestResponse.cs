/*
 * Builds the request that sets spot exposure on a camera, together with its empty response. The
 * request serializes a camera id and then three 64-bit floating values: normalized column,
 * normalized row and spot size as a percentage of the image. The writer and the parser follow
 * exactly this order. The response writes nothing, and its parser only marks it complete. Both
 * classes share the same function id, name, interface id and default timeout.
 */
using System;
using System.ComponentModel;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraS
{
    [Request]
    internal class SetSpotExposure_Request : DeviceRequest<SetSpotExposure_Request>
    {
        #region Public constants

        public const byte Id = 12;

        #endregion

        #region Public constructors

        public SetSpotExposure_Request()
        {
            // The camera starts as IllegalCameraId. The three numeric fields start from TD64's
            // parameterless constructor until a caller sets them or a parse fills them in.
            cameraId = CameraId.IllegalCameraId;
            normalizedColumn = new TD64();
            normalizedRow = new TD64();
            spotsizePercentOfImage = new TD64();
        }

        public SetSpotExposure_Request(CameraId cameraId, TD64 normalizedColumn, TD64 normalizedRow, TD64 spotsizePercentOfImage)
        {
            this.cameraId = cameraId;
            this.normalizedColumn = normalizedColumn;
            this.normalizedRow = normalizedRow;
            this.spotsizePercentOfImage = spotsizePercentOfImage;
        }

        #endregion

        #region Public properties

        public CameraId CameraId
        {
            get { return cameraId; }
            set { cameraId = value; }
        }

        public TD64 NormalizedColumn
        {
            get { return normalizedColumn; }
            set { normalizedColumn = value; }
        }

        public TD64 NormalizedRow
        {
            get { return normalizedRow; }
            set { normalizedRow = value; }
        }

        public TD64 SpotsizePercentOfImage
        {
            get { return spotsizePercentOfImage; }
            set { spotsizePercentOfImage = value; }
        }

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetSpotExposure"; } }
        public override byte Func_InterfaceId { get { return 27; } }
        public override TU16 DefaultTimeOut { get { return new TU16(2); } }

        #endregion

        #region Public methods

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The order is camera id, column, row, spot size. Column and row have the same
                // type, so swapping them here or in ParseBinaryStream would not throw; it would
                // only move the spot to the transposed position.
                CalrivoSerializeRoot.WriteEnum<CameraId>(cameraId, writer);
                normalizedColumn.ToBinaryStream(writer);
                normalizedRow.ToBinaryStream(writer);
                spotsizePercentOfImage.ToBinaryStream(writer);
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
                // Each read moves the reader forward by one field. A throw part-way through leaves
                // the earlier fields updated and the later ones unchanged, with Parsed set to
                // Failed before the exception is rethrown.
                cameraId = (CameraId)CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack(reader, out normalizedColumn);
                Globals.UnPack(reader, out normalizedRow);
                Globals.UnPack(reader, out spotsizePercentOfImage);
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
        private TD64 normalizedColumn;
        private TD64 normalizedRow;
        private TD64 spotsizePercentOfImage;

        #endregion
    }

    [Response]
    internal class SetSpotExposure_Response : DeviceResponse<SetSpotExposure_Response>
    {
        #region Public constants

        public const byte Id = 12;

        #endregion
        #region Public constructors

        public SetSpotExposure_Response()
        {
        }
        #endregion

        #region Public properties

        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        public override byte Func_Id { get { return Id; } }
        public override string Func_Name { get { return "SetSpotExposure"; } }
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
                // Nothing is read from the stream, so the response is complete as soon as this
                // method is called.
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
