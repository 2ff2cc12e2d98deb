/*
 * Obsolete reply carrying a TU32 status code followed by a wide-string message. ToBinaryStream
 * writes them in that order and ParseBinaryStream reads them back the same way. The instance is
 * marked Complete only when both reads succeed.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    [System.Obsolete()]
    internal class TestInfrastructureNetwork_Response : DeviceResponse<TestInfrastructureNetwork_Response> {
        
        private TU32 statusCode;
        
        private TStringW message;
        
        public const byte Id = 241;
        
        /// <summary>
        /// A default TU32 and an empty message make the instance serializable before any parse. The
        /// starting status value is whatever TU32's parameterless constructor gives.
        /// </summary>
        public TestInfrastructureNetwork_Response() {
            this.statusCode = new TU32();
            this.message = new TStringW();
        }
        
        
        /// <summary>
        /// Stores both values as given. ToBinaryStream calls a method on each, so both must be real
        /// instances.
        /// </summary>
        public TestInfrastructureNetwork_Response(Brimeto.Types.TU32 statusCode, Brimeto.Types.TStringW message) {
            this.statusCode = statusCode;
            this.message = message;
        }
        
        public Brimeto.Types.TU32 StatusCode {
            get {
                return this.statusCode;
            }
            set {
                this.statusCode = value;
            }
        }
        
        public Brimeto.Types.TStringW Message {
            get {
                return this.message;
            }
            set {
                this.message = value;
            }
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
                return "TestInfrastructureNetwork";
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
            try {
                // The code comes first, and ParseBinaryStream reads it first. Putting the message
                // ahead of it would misalign both fields for the parser.
                this.statusCode.ToBinaryStream(writer);
                this.message.ToBinaryStream(writer);
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                Globals.UnPack(reader, out this.statusCode);
                Globals.UnPack(reader, out this.message);
                // Reached after both reads. A failure in either sets Failed and rethrows; if only
                // the message read fails, statusCode has already been replaced.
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
