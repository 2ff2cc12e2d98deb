/*
 * Builds and decodes the SetGreySettings command: a camera id and an on/off flag. ToBinaryStream
 * writes them and ParseBinaryStream reads them in that same order. Parsed shows whether the last
 * read finished.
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
    internal class SetGreySettings_Request : DeviceRequest<SetGreySettings_Request> {
        private CameraId cameraId;
        private TBool enable;
        public const byte Id = (byte) 11;

        /// <summary>
        /// Unlike SetContrastSetting, the default enable here is false. The camera id starts as
        /// IllegalCameraId until CameraId is set.
        /// </summary>
        public SetGreySettings_Request() {
            this.cameraId = CameraId.IllegalCameraId;
            this.enable = new TBool(false);
        }

        public SetGreySettings_Request(CameraId cameraId, TBool enable) {
            this.cameraId = cameraId;
            this.enable = enable;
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

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Kept equal to the Id constant (11) and to the Func_Id of SetGreySettings_Response.
        /// </summary>
        public override byte Func_Id {
            get {
                return 11;
            }
        }

        public override string Func_Name {
            get {
                return "SetGreySettings";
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
        /// Camera id goes first, then the flag. The catch only rethrows, so errors reach the caller
        /// unchanged.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>((Enum) this.cameraId, writer);
                this.enable.ToBinaryStream(writer);
            } catch(Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Reads in write order and ignores count. Parsed becomes Complete after the flag. On
        /// failure it becomes Failed and the exception is rethrown, with a camera id already read
        /// left in place.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.cameraId = (CameraId) CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack<TBool>(reader, out this.enable);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
