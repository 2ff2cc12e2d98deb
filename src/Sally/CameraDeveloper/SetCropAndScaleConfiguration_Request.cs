/*
 * Builds and decodes a crop and scale configuration for one camera. It holds a TS32 enable value,
 * a TU64 scale factor and a crop rectangle given by start column, start row, width and height.
 * ToBinaryStream writes the seven fields in declaration order, and ParseBinaryStream reads them
 * back in that same order, so inserting or reordering a field means editing both methods together.
 * Parsed reports whether the last read completed.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Sally.CameraS;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Request]
    internal class SetCropAndScaleConfiguration_Request : DeviceRequest<SetCropAndScaleConfiguration_Request> {
        private CameraId cameraId;
        /// <summary>
        /// Enable is a TS32 here, not a TBool as in the contrast, grey and line stretch requests.
        /// It is written and read through TS32 accordingly, so its type must match on both sides.
        /// </summary>
        private TS32 enable;
        private TU64 scaleFactor;
        private TU64 cropStartColumn;
        private TU64 cropStartRow;
        private TU64 cropWidth;
        private TU64 cropHeight;
        public const byte Id = (byte) 12;

        /// <summary>
        /// The defaults describe a 640 by 480 rectangle at column 0, row 0, with scale factor 1 and
        /// enable 0. No legal camera is named until CameraId is set.
        /// </summary>
        public SetCropAndScaleConfiguration_Request() {
            this.cameraId = CameraId.IllegalCameraId;
            this.enable = new TS32(0);
            this.scaleFactor = new TU64(1UL);
            this.cropStartColumn = new TU64(0UL);
            this.cropStartRow = new TU64(0UL);
            this.cropWidth = new TU64(640UL);
            this.cropHeight = new TU64(480UL);
        }

        /// <summary>
        /// Values are stored as given. Nothing keeps the rectangle inside a sensor size, keeps the
        /// scale factor above zero, or checks that start plus width fits.
        /// </summary>
        public SetCropAndScaleConfiguration_Request(CameraId cameraId, TS32 enable, TU64 scaleFactor, TU64 cropStartColumn, TU64 cropStartRow, TU64 cropWidth, TU64 cropHeight) {
            this.cameraId = cameraId;
            this.enable = enable;
            this.scaleFactor = scaleFactor;
            this.cropStartColumn = cropStartColumn;
            this.cropStartRow = cropStartRow;
            this.cropWidth = cropWidth;
            this.cropHeight = cropHeight;
        }

        public CameraId CameraId {
            get {
                return this.cameraId;
            }
            set {
                this.cameraId = value;
            }
        }

        public TS32 Enable {
            get {
                return this.enable;
            }
            set {
                this.enable = value;
            }
        }

        public TU64 ScaleFactor {
            get {
                return this.scaleFactor;
            }
            set {
                this.scaleFactor = value;
            }
        }

        public TU64 CropStartColumn {
            get {
                return this.cropStartColumn;
            }
            set {
                this.cropStartColumn = value;
            }
        }

        public TU64 CropStartRow {
            get {
                return this.cropStartRow;
            }
            set {
                this.cropStartRow = value;
            }
        }

        public TU64 CropWidth {
            get {
                return this.cropWidth;
            }
            set {
                this.cropWidth = value;
            }
        }

        public TU64 CropHeight {
            get {
                return this.cropHeight;
            }
            set {
                this.cropHeight = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to the Id constant (12) and to the Func_Id of
        /// SetCropAndScaleConfiguration_Response.
        /// </summary>
        public override byte Func_Id {
            get {
                return 12;
            }
        }

        public override string Func_Name {
            get {
                return "SetCropAndScaleConfiguration";
            }
        }

        public override byte Func_InterfaceId {
            get {
                return 51;
            }
        }

        public override TU16 DefaultTimeOut {
            get {
                return 0;
            }
        }

        /// <summary>
        /// Stream order is camera id, enable, scale factor, start column, start row, width, height.
        /// The catch only rethrows, so writer errors reach the caller with their original stack
        /// trace.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>((Enum) this.cameraId, writer);
                this.enable.ToBinaryStream(writer);
                this.scaleFactor.ToBinaryStream(writer);
                this.cropStartColumn.ToBinaryStream(writer);
                this.cropStartRow.ToBinaryStream(writer);
                this.cropWidth.ToBinaryStream(writer);
                this.cropHeight.ToBinaryStream(writer);
            } catch(Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Reads the seven fields in write order and ignores count. Parsed becomes Complete only
        /// after the height is read. Any exception sets Failed and is rethrown, leaving the fields
        /// read before it already replaced.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.cameraId = (CameraId) CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack<TS32>(reader, out this.enable);
                Globals.UnPack<TU64>(reader, out this.scaleFactor);
                Globals.UnPack<TU64>(reader, out this.cropStartColumn);
                Globals.UnPack<TU64>(reader, out this.cropStartRow);
                Globals.UnPack<TU64>(reader, out this.cropWidth);
                Globals.UnPack<TU64>(reader, out this.cropHeight);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
