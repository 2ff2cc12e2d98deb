/*
 * Builds and decodes the SetSubPixelAlgorithm command. It holds a single SubPixelFitAlgorithm
 * value and, unlike the other requests with interface id 51, no camera id. The value is written
 * and read through CalrivoSerializeRoot's enum helpers, and Parsed records whether the last read
 * finished.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Request]
    internal class SetSubPixelAlgorithm_Request : DeviceRequest<SetSubPixelAlgorithm_Request> {
        private SubPixelFitAlgorithm subPixelFitAlgorithm;
        public const byte Id = (byte) 14;

        /// <summary>
        /// Defaults to SubPixelFitAlgorithm.None.
        /// </summary>
        public SetSubPixelAlgorithm_Request() {
            this.subPixelFitAlgorithm = SubPixelFitAlgorithm.None;
        }

        public SetSubPixelAlgorithm_Request(SubPixelFitAlgorithm subPixelFitAlgorithm) {
            this.subPixelFitAlgorithm = subPixelFitAlgorithm;
        }

        public SubPixelFitAlgorithm SubPixelFitAlgorithm {
            get {
                return this.subPixelFitAlgorithm;
            }
            set {
                this.subPixelFitAlgorithm = value;
            }
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        /// <summary>
        /// Must stay equal to the Id constant (14) and to the Func_Id of
        /// SetSubPixelAlgorithm_Response.
        /// </summary>
        public override byte Func_Id {
            get {
                return 14;
            }
        }

        public override string Func_Name {
            get {
                return "SetSubPixelAlgorithm";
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
        /// The whole payload is the algorithm enum, in the encoding CalrivoSerializeRoot uses for
        /// enums.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            // The catch only rethrows, so writer errors reach the caller with their original stack
            // trace.
            try {
                CalrivoSerializeRoot.WriteEnum<SubPixelFitAlgorithm>((Enum) this.subPixelFitAlgorithm, writer);
            } catch(Exception ex) {
                throw;
            }
        }

        /// <summary>
        /// Reads the one enum and ignores count. Parsed is Complete after the read. On failure it
        /// becomes Failed and the exception is rethrown.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.subPixelFitAlgorithm = (SubPixelFitAlgorithm) CalrivoSerializeRoot.ReadEnum<SubPixelFitAlgorithm>(reader);
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
