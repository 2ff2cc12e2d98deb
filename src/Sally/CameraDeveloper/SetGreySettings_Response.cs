/*
 * Represents the reply to SetGreySettings, which has no payload. Nothing is written, and parsing
 * only sets Parsed to Complete. Id, Func_Id, Func_Name and Func_InterfaceId repeat the request's
 * 11, SetGreySettings and 51.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetGreySettings_Response : DeviceResponse<SetGreySettings_Response> {
        public const byte Id = (byte) 11;

        public SetGreySettings_Response() {
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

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
        /// No bytes are written for this reply.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
        }

        /// <summary>
        /// The reader is never read and count is ignored, so parsing is marked Complete even when
        /// bytes remain.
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
