/*
 * Request for a device's current network settings; it sends and parses no bytes. The reply,
 * GetNetworkInfo_Response with the same Id 4, carries the SSID, network type, encryption and
 * authentication that SetNetworkInfo_Request writes, but not the key.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    internal class GetNetworkInfo_Request : DeviceRequest<GetNetworkInfo_Request> {
        
        /// <summary>
        /// GetNetworkInfo_Response uses the same value, so a change here must be made there as
        /// well.
        /// </summary>
        public const byte Id = 4;
        
        public GetNetworkInfo_Request() {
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
                return "GetNetworkInfo";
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
        
        /// <summary>
        /// The body is empty; the request is identified only by its function and interface numbers.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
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
