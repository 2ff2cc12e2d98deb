/*
 * Builds and decodes the SetReadoutOffset command for one camera: a camera id followed by a TS32
 * column offset and a TS32 row offset. ToBinaryStream writes these in that order, and
 * ParseBinaryStream reads them back in the same order. Parsed records whether the last read
 * finished.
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
    internal class SetReadoutOffset_Request : DeviceRequest<SetReadoutOffset_Request> {
        private CameraId cameraId;
        private TS32 columnOffset;
        private TS32 rowOffset;
        public const byte Id = (byte) 13;

        /// <summary>
        /// Both offsets default to 0, and the camera id stays IllegalCameraId until CameraId is
        /// set.
        /// </summary>
        public SetReadoutOffset_Request() {
            this.cameraId = CameraId.IllegalCameraId;
            this.columnOffset = new TS32(0);
            this.rowOffset = new TS32(0);
        }

        /// <summary>
        /// The offsets are stored as given, with no range check.
        /// </summary>
        public SetReadoutOffset_Request(CameraId cameraId, TS32 columnOffset, TS32 rowOffset) {
            this.cameraId = cameraId;
            this.columnOffset = columnOffset;
            this.rowOffset = rowOffset;
        }

        public CameraId CameraId {
            get {
                return this.cameraId;
            }
            set {
                this.cameraId = value;
            }
        }

        public TS32 ColumnOffset {
            get {
                return this.columnOffset;
            }
            set {
                this.columnOffset = value;
            }
        }

        public TS32 RowOffset {
            get {
                return this.rowOffset;
            }
            set {
                this.rowOffset = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to the Id constant (13) and to the Func_Id of SetReadoutOffset_Response.
        /// </summary>
        public override byte Func_Id {
            get {
                return 13;
            }
        }

        public override string Func_Name {
            get {
                return "SetReadoutOffset";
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
        /// The column offset is written before the row offset. Both are TS32, so swapping these
        /// lines would compile but exchange the axes on the wire. The catch only rethrows.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>((Enum) this.cameraId, writer);
                this.columnOffset.ToBinaryStream(writer);
                this.rowOffset.ToBinaryStream(writer);
            } catch(Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Reads in write order and ignores count. Parsed becomes Complete after rowOffset. On any
        /// exception it becomes Failed and the exception is rethrown, with fields read so far left
        /// replaced.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.cameraId = (CameraId) CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack<TS32>(reader, out this.columnOffset);
                Globals.UnPack<TS32>(reader, out this.rowOffset);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
