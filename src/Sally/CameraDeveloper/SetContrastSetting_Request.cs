/*
 * Builds and decodes the SetContrastSetting command for one camera: a camera id, an on/off flag
 * and a TS32 contrast value. ToBinaryStream writes these three fields in that order, and
 * ParseBinaryStream reads them back in the same order. Adding or reordering a field therefore
 * means changing both methods together. Parsed records whether the last read finished.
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
    internal class SetContrastSetting_Request : DeviceRequest<SetContrastSetting_Request> {
        private CameraId cameraId;
        private TBool enable;
        private TS32 contrast;
        public const byte Id = (byte) 10;

        /// <summary>
        /// A request built this way names IllegalCameraId until CameraId is set, and starts enabled
        /// with contrast 0.
        /// </summary>
        public SetContrastSetting_Request() {
            this.cameraId = CameraId.IllegalCameraId;
            this.enable = new TBool(true);
            this.contrast = new TS32(0);
        }

        /// <summary>
        /// The values are stored as given, with no range check on contrast and no check that the
        /// camera id is legal.
        /// </summary>
        public SetContrastSetting_Request(CameraId cameraId, TBool enable, TS32 contrast) {
            this.cameraId = cameraId;
            this.enable = enable;
            this.contrast = contrast;
        }

        public CameraId CameraId {
            get {
                return this.cameraId;
            }
            set {
                this.cameraId = value;
            }
        }

        public TBool Enable {
            get {
                return this.enable;
            }
            set {
                this.enable = value;
            }
        }

        public TS32 Contrast {
            get {
                return this.contrast;
            }
            set {
                this.contrast = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to the Id constant (10) and to the Func_Id of
        /// SetContrastSetting_Response, which repeats the same number.
        /// </summary>
        public override byte Func_Id {
            get {
                return 10;
            }
        }

        public override string Func_Name {
            get {
                return "SetContrastSetting";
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
        /// Stream order is camera id, then enable, then contrast. The catch only rethrows with
        /// throw;, so any writer error reaches the caller with its original stack trace.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>((Enum) this.cameraId, writer);
                this.enable.ToBinaryStream(writer);
                this.contrast.ToBinaryStream(writer);
            } catch(Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Reads in the order ToBinaryStream writes; count is not consulted. Parsed becomes
        /// Complete only after the last field is read. On any exception it becomes Failed and the
        /// exception is rethrown, and fields read before the failure stay overwritten.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.cameraId = (CameraId) CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack<TBool>(reader, out this.enable);
                Globals.UnPack<TS32>(reader, out this.contrast);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
