/*
 * Builds and decodes the SetLineStretch command for one camera. It holds an on/off flag and five
 * TU32 settings: minHighLevel, maxLowLevel, two thresholds and a step. ToBinaryStream writes the
 * seven fields in declaration order, and ParseBinaryStream reads them back in the same order, so
 * both must change together. Parsed records whether the last read completed.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Sally.CameraS;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Brimeto.Types.Request]
    internal class SetLineStretch_Request : DeviceRequest<SetLineStretch_Request> {
        private CameraId cameraId;
        private TBool enable;
        private TU32 minHighLevel;
        private TU32 maxLowLevel;
        private TU32 threshold1;
        private TU32 threshold2;
        private TU32 step;
        public const byte Id = (byte) 9;

        /// <summary>
        /// The defaults are: enabled, minHighLevel 15360, maxLowLevel 512, both thresholds 15000
        /// and step 32. These go on the stream unchanged unless a property is set, and no legal
        /// camera is named until CameraId is set.
        /// </summary>
        public SetLineStretch_Request() {
            this.cameraId = CameraId.IllegalCameraId;
            this.enable = new TBool(true);
            this.minHighLevel = new TU32(15360U);
            this.maxLowLevel = new TU32(512U);
            this.threshold1 = new TU32(15000U);
            this.threshold2 = new TU32(15000U);
            this.step = new TU32(32U);
        }

        /// <summary>
        /// Values are stored as given. No order is enforced between maxLowLevel and minHighLevel or
        /// between the two thresholds, and step may be zero.
        /// </summary>
        public SetLineStretch_Request(CameraId cameraId, TBool enable, TU32 minHighLevel, TU32 maxLowLevel, TU32 threshold1, TU32 threshold2, TU32 step) {
            this.cameraId = cameraId;
            this.enable = enable;
            this.minHighLevel = minHighLevel;
            this.maxLowLevel = maxLowLevel;
            this.threshold1 = threshold1;
            this.threshold2 = threshold2;
            this.step = step;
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

        public TU32 MinHighLevel {
            get {
                return this.minHighLevel;
            }
            set {
                this.minHighLevel = value;
            }
        }

        public TU32 MaxLowLevel {
            get {
                return this.maxLowLevel;
            }
            set {
                this.maxLowLevel = value;
            }
        }

        public TU32 Threshold1 {
            get {
                return this.threshold1;
            }
            set {
                this.threshold1 = value;
            }
        }

        public TU32 Threshold2 {
            get {
                return this.threshold2;
            }
            set {
                this.threshold2 = value;
            }
        }

        public TU32 Step {
            get {
                return this.step;
            }
            set {
                this.step = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to the Id constant (9) and to the Func_Id of SetLineStretch_Response.
        /// </summary>
        public override byte Func_Id {
            get {
                return 9;
            }
        }

        public override string Func_Name {
            get {
                return "SetLineStretch";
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
        /// Stream order is camera id, enable, minHighLevel, maxLowLevel, threshold1, threshold2,
        /// step. Swapping the two level fields or the two thresholds would still compile, because
        /// each pair has the same type, but would change their meaning on the wire.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum<CameraId>((Enum) this.cameraId, writer);
                this.enable.ToBinaryStream(writer);
                this.minHighLevel.ToBinaryStream(writer);
                this.maxLowLevel.ToBinaryStream(writer);
                this.threshold1.ToBinaryStream(writer);
                this.threshold2.ToBinaryStream(writer);
                this.step.ToBinaryStream(writer);
            } catch(Exception ex) {
                // The catch only rethrows, so writer errors reach the caller with their original
                // stack trace.
                throw;
            }
        }

        /// <summary>
        /// Reads in write order and ignores count. Parsed becomes Complete only after step is read.
        /// Any exception sets Failed and is rethrown, leaving fields read before it replaced.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.cameraId = (CameraId) CalrivoSerializeRoot.ReadEnum<CameraId>(reader);
                Globals.UnPack<TBool>(reader, out this.enable);
                Globals.UnPack<TU32>(reader, out this.minHighLevel);
                Globals.UnPack<TU32>(reader, out this.maxLowLevel);
                Globals.UnPack<TU32>(reader, out this.threshold1);
                Globals.UnPack<TU32>(reader, out this.threshold2);
                Globals.UnPack<TU32>(reader, out this.step);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
