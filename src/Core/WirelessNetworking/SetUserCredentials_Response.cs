/*
 * Obsolete, empty reply to SetUserCredentials_Request. Both share Id 2, Func_Name and interface
 * 253, and no bytes are written or read.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    [System.Obsolete()]
    internal class SetUserCredentials_Response : DeviceResponse<SetUserCredentials_Response> {
        
        /// <summary>
        /// SetUserCredentials_Request declares the same value, and the two must stay equal.
        /// </summary>
        public const byte Id = 2;
        
        public SetUserCredentials_Response() {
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
                return "SetUserCredentials";
            }
        }
        public override byte Func_InterfaceId {
            get {
                return 253;
            }
        }
        /// <summary>
        /// Every request and response in this namespace returns the same DefaultTimeOut of 2.
        /// </summary>
        public override TU16 DefaultTimeOut {
            get {
                return 2;
            }
        }
        #endregion
        #endregion
        #region Serialization/Deserialization
        
        /// <summary>
        /// The body is empty, so this message's payload carries nothing about the outcome of
        /// setting the credentials.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                // There is nothing to read, so parsing only records Complete.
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
