/*
 * Represents the reply to SetNoiseReduction3D, which has no payload. ToBinaryStream writes nothing
 * and ParseBinaryStream only marks the object Complete. Id, Func_Id, Func_Name and
 * Func_InterfaceId repeat the request's 15, SetNoiseReduction3D and 51.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetNoiseReduction3D_Response : DeviceResponse<SetNoiseReduction3D_Response> {
        public const byte Id = (byte) 15;

        public SetNoiseReduction3D_Response() {
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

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
        /// No bytes are written for this reply.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
        }

        /// <summary>
        /// The reader is never read and count is ignored, so parsing reports Complete whatever
        /// bytes are present.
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
