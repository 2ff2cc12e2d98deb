/*
 * Represents the reply to SetContrastSetting, which has no payload of its own. ToBinaryStream
 * writes nothing, and ParseBinaryStream reads nothing and marks the object Complete. Id, Func_Id,
 * Func_Name and Func_InterfaceId repeat the request's values: 10, SetContrastSetting and 51.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetContrastSetting_Response : DeviceResponse<SetContrastSetting_Response> {
        public const byte Id = (byte) 10;

        public SetContrastSetting_Response() {
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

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
        /// An empty body: the reply adds no bytes to the writer.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
        }

        /// <summary>
        /// Neither reader nor count is touched, so any bytes that follow stay unread and parsing is
        /// marked Complete regardless.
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
