/*
 * Builds and decodes the SetNoiseReduction3D command for one camera. It holds a NoiseMode3D mode
 * and four TU32 settings: yNoiseThreshold, yFilterStrength, cNoiseThreshold and cFilterStrength.
 * Both enums pass through CalrivoSerializeRoot's enum helpers, and the TU32 values through their
 * own stream methods, in the same order on write and read. Parsed shows whether the last read
 * completed.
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
    internal class SetNoiseReduction3D_Request : DeviceRequest<SetNoiseReduction3D_Request> {
        private CameraId cameraId;
        private NoiseMode3D mode;
        private TU32 yNoiseThreshold;
        private TU32 yFilterStrength;
        private TU32 cNoiseThreshold;
        private TU32 cFilterStrength;
        public const byte Id = (byte) 15;

        /// <summary>
        /// Mode starts as Disable. The four TU32 fields use the parameterless TU32 constructor
        /// instead of an explicit number as the other requests do.
        /// </summary>
        public SetNoiseReduction3D_Request() {
            this.cameraId = CameraId.IllegalCameraId;
            this.mode = NoiseMode3D.Disable;
            this.yNoiseThreshold = new TU32();
            this.yFilterStrength = new TU32();
            this.cNoiseThreshold = new TU32();
            this.cFilterStrength = new TU32();
        }

        /// <summary>
        /// Values are stored as given. The thresholds and strengths are kept even when mode is
        /// Disable.
        /// </summary>
        public SetNoiseReduction3D_Request(CameraId cameraId, NoiseMode3D mode, TU32 yNoiseThreshold, TU32 yFilterStrength, TU32 cNoiseThreshold, TU32 cFilterStrength) {
            this.cameraId = cameraId;
            this.mode = mode;
            this.yNoiseThreshold = yNoiseThreshold;
            this.yFilterStrength = yFilterStrength;
            this.cNoiseThreshold = cNoiseThreshold;
            this.cFilterStrength = cFilterStrength;
        }

        public CameraId CameraId {
            get {
                return this.cameraId;
            }
            set {
                this.cameraId = value;
            }
        }

        public NoiseMode3D Mode {
            get {
                return this.mode;
            }
            set {
                this.mode = value;
            }
        }

        public TU32 YNoiseThreshold {
            get {
                return this.yNoiseThreshold;
            }
            set {
                this.yNoiseThreshold = value;
            }
        }

        public TU32 YFilterStrength {
            get {
                return this.yFilterStrength;
            }
            set {
                this.yFilterStrength = value;
            }
        }

        public TU32 CNoiseThreshold {
            get {
                return this.cNoiseThreshold;
            }
            set {
                this.cNoiseThreshold = value;
            }
        }

        public TU32 CFilterStrength {
            get {
                return this.cFilterStrength;
            }
            set {
                this.cFilterStrength = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to the Id constant (15) and to the Func_Id of
        /// SetNoiseReduction3D_Response.
        /// </summary>
        public override byte Func_Id {
            get {
                return 15;
            }
        }

        public override string Func_Name {
            get {
                return "SetNoiseReduction3D";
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
        /// Stream order is camera id, mode, Y threshold, Y strength, C threshold, C strength. The Y
        /// and C pairs share a type, so swapping them would compile but change their meaning on the
        /// wire. The catch only rethrows.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>((Enum) this.cameraId, writer);
                CalrivoSerializeRoot.WriteEnum<NoiseMode3D>((Enum) this.mode, writer);
                this.yNoiseThreshold.ToBinaryStream(writer);
                this.yFilterStrength.ToBinaryStream(writer);
                this.cNoiseThreshold.ToBinaryStream(writer);
                this.cFilterStrength.ToBinaryStream(writer);
            } catch(Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Reads in write order and ignores count. Both enum reads are cast back to their types.
        /// Parsed becomes Complete after cFilterStrength. On failure it becomes Failed and the
        /// exception is rethrown, with fields read so far left replaced.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.cameraId = (CameraId) CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                this.mode = (NoiseMode3D) CalrivoSerializeRoot.ReadEnum<NoiseMode3D>(reader);
                Globals.UnPack<TU32>(reader, out this.yNoiseThreshold);
                Globals.UnPack<TU32>(reader, out this.yFilterStrength);
                Globals.UnPack<TU32>(reader, out this.cNoiseThreshold);
                Globals.UnPack<TU32>(reader, out this.cFilterStrength);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
