/*
 * Request that asks a device for its interface state, with an empty payload for both writing and
 * parsing. Only its Id 9 and Func_Name set it apart from the other payload-free requests here,
 * which share interface number 253 and a DefaultTimeOut of 2.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    internal class GetInterfaceState_Request : DeviceRequest<GetInterfaceState_Request> {
        
        /// <summary>
        /// This value differs from every other Id in this namespace that shares interface 253.
        /// </summary>
        public const byte Id = 9;
        
        public GetInterfaceState_Request() {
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
                return "GetInterfaceState";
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
                // Nothing is read; the status becomes Complete as soon as the call is made.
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
