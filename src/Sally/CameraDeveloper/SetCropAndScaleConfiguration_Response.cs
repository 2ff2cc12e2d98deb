/*
 * Represents the reply to SetCropAndScaleConfiguration, which carries no payload. ToBinaryStream
 * writes nothing, and ParseBinaryStream marks the object Complete without reading. Id, Func_Id,
 * Func_Name and Func_InterfaceId repeat the request's values 12, SetCropAndScaleConfiguration and
 * 51.
 */
using System;
using System.IO;
using System.ComponentModel;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.CameraDeveloper
{
    [Response]
    internal class SetCropAndScaleConfiguration_Response : DeviceResponse<SetCropAndScaleConfiguration_Response> {
        public const byte Id = (byte) 12;

        public SetCropAndScaleConfiguration_Response() {
        }

        [DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }

        public override byte Func_Id {
            get {
                return 12;
            }
        }

        public override string Func_Name {
            get {
                return "SetCropAndScaleConfiguration";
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
        /// Writes no bytes: the reply has no fields.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
        }

        /// <summary>
        /// The reader and count are ignored, so any bytes present stay unread and the status is
        /// still set to Complete.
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
