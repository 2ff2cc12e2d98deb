/*
 * Obsolete acknowledgment for InstallCertificate_Request that carries no payload. Both classes
 * share Id 3, Func_Name and interface 253, and serialization writes and reads no bytes.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    [System.Obsolete()]
    internal class InstallCertificate_Response : DeviceResponse<InstallCertificate_Response> {
        
        /// <summary>
        /// Must stay equal to InstallCertificate_Request.Id, which is also set to 3.
        /// </summary>
        public const byte Id = 3;
        
        public InstallCertificate_Response() {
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
                return "InstallCertificate";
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
        /// There are no result fields, so the reply body is empty and carries nothing about how the
        /// installation went.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                // Completes without reading, whatever the stream holds after this point.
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
