/*
 * Obsolete request that sends a user name and a password as two wide strings, written and read
 * back in that order with nothing between them. Its reply, SetUserCredentials_Response with Id 2,
 * has no payload. GetUser_Request returns only the name.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    [System.Obsolete()]
    internal class SetUserCredentials_Request : DeviceRequest<SetUserCredentials_Request> {
        
        private TStringW name;
        
        private TStringW password;
        
        public const byte Id = 2;
        
        /// <summary>
        /// Both strings start empty, so a default request serializes as two empty TStringW values
        /// instead of failing.
        /// </summary>
        public SetUserCredentials_Request() {
            name = new TStringW();
            password = new TStringW();
        }
        
        
        /// <summary>
        /// Arguments are kept as passed. ToBinaryStream calls a method on each, so both must be
        /// real instances.
        /// </summary>
        public SetUserCredentials_Request(Brimeto.Types.TStringW name, Brimeto.Types.TStringW password) {
            this.name = name;
            this.password = password;
        }
        
        public Brimeto.Types.TStringW Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
        
        public Brimeto.Types.TStringW Password {
            get {
                return password;
            }
            set {
                password = value;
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
                return "SetUserCredentials";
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
                this.name.ToBinaryStream(writer);
                // The password follows the name directly. Swapping these two lines would swap the
                // values a parser assigns.
                this.password.ToBinaryStream(writer);
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                Globals.UnPack(reader, out this.name);
                // Reads use the same name-then-password order. Complete is set only once both
                // succeed; otherwise Failed is set and the exception is rethrown.
                Globals.UnPack(reader, out this.password);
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
