/*
 * Represents the reply to SetSubPixelAlgorithm, which has no payload. ToBinaryStream writes
 * nothing, and ParseBinaryStream marks the object Complete without reading. Id, Func_Id, Func_Name
 * and Func_InterfaceId repeat the request's 14, SetSubPixelAlgorithm and 51.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetSubPixelAlgorithm_Response : DeviceResponse<SetSubPixelAlgorithm_Response> {
        public const byte Id = (byte) 14;

        public SetSubPixelAlgorithm_Response() {
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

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
        /// No bytes are written for this reply.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
        }

        /// <summary>
        /// The reader is never read and count is ignored, so parsing reports Complete whatever
        /// follows on the stream.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count) {
            try {
                this.Parsed = ParsedStatus.Complete;
            } catch(Exception ex) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
