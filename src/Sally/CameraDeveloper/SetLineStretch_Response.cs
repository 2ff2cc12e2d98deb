/*
 * Represents the reply to SetLineStretch, which has no payload. ToBinaryStream writes nothing, and
 * ParseBinaryStream only sets Parsed to Complete. Id, Func_Id, Func_Name and Func_InterfaceId
 * repeat the request's 9, SetLineStretch and 51.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetLineStretch_Response : DeviceResponse<SetLineStretch_Response> {
        public const byte Id = (byte) 9;

        public SetLineStretch_Response() {
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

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
        /// No bytes are written for this reply.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
        }

        /// <summary>
        /// Reader and count are unused, so bytes that follow stay unread and the status is still
        /// Complete.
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
