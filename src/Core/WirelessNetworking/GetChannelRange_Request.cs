/*
 * Request that asks a device for its channel range. It carries no payload, so ToBinaryStream
 * writes nothing and ParseBinaryStream reads nothing before marking itself parsed. Its Id 7,
 * Func_Name and interface number 253 match GetChannelRange_Response, which holds the reply data.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    internal class GetChannelRange_Request : DeviceRequest<GetChannelRange_Request> {
        
        /// <summary>
        /// Function number for this call. GetChannelRange_Response declares the same value, so the
        /// two must change together.
        /// </summary>
        public const byte Id = 7;
        
        public GetChannelRange_Request() {
        }
        
        #region Call Constants
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal {
            get {
                return false;
            }
        }
        #region FUNCTION CAPABILITIES
        public override byte Func_Id {
            get {
                return Id;
            }
        }
        public override string Func_Name {
            get {
                return "GetChannelRange";
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 253;
            }
        }
        public override TU16 DefaultTimeOut {
            get {
                return 2;
            }
        }
        #endregion
        #endregion
        #region Serialization/Deserialization
        
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                // With no fields to read, parsing succeeds without touching the reader.
                Parsed = ParsedStatus.Complete;
            }
            catch (System.Exception) {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
