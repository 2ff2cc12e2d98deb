/*
 * Request that sends a device new network settings: SSID, network type, encryption, authentication
 * and a key. The first four fields use the same order and encodings as GetNetworkInfo_Response,
 * and the key, a wide string, is appended last. ToBinaryStream and ParseBinaryStream walk the five
 * fields in that one order. The reply, SetNetworkInfo_Response with Id 5, is empty.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    internal class SetNetworkInfo_Request : DeviceRequest<SetNetworkInfo_Request> {
        
        private TStringW ssid;
        
        private NetworkType netType;
        
        private EncryptionType encryption;
        
        private AuthenticationMode authentication;
        
        private TStringW key;
        
        public const byte Id = 5;
        
        /// <summary>
        /// Both strings start empty and the three enums start at Invalid, so ToBinaryStream can use
        /// every field before any setter runs.
        /// </summary>
        public SetNetworkInfo_Request() {
            this.ssid = new TStringW();
            this.netType = NetworkType.Invalid;
            this.encryption = EncryptionType.Invalid;
            this.authentication = AuthenticationMode.Invalid;
            this.key = new TStringW();
        }
        
        
        /// <summary>
        /// Parameters are assigned without validation. ssid and key are serialized by calling their
        /// own methods, so both must be real instances.
        /// </summary>
        public SetNetworkInfo_Request(Brimeto.Types.TStringW ssid, NetworkType netType, EncryptionType encryption, AuthenticationMode authentication, Brimeto.Types.TStringW key) {
            this.ssid = ssid;
            this.netType = netType;
            this.encryption = encryption;
            this.authentication = authentication;
            this.key = key;
        }
        
        public Brimeto.Types.TStringW Ssid {
            get {
                return this.ssid;
            }
            set {
                this.ssid = value;
            }
        }
        
        public NetworkType NetType {
            get {
                return this.netType;
            }
            set {
                this.netType = value;
            }
        }
        
        public EncryptionType Encryption {
            get {
                return this.encryption;
            }
            set {
                this.encryption = value;
            }
        }
        
        public AuthenticationMode Authentication {
            get {
                return this.authentication;
            }
            set {
                this.authentication = value;
            }
        }
        
        /// <summary>
        /// Holds the key that is written after the three enums. GetNetworkInfo_Response has no
        /// matching field, so the key cannot be read back through that call.
        /// </summary>
        public Brimeto.Types.TStringW Key {
            get {
                return this.key;
            }
            set {
                this.key = value;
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
                return "SetNetworkInfo";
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
                this.ssid.ToBinaryStream(writer);
                // Enum encoding is left to CalrivoSerializeRoot, so network type, encryption and
                // authentication each take whatever width it picks, directly after the previous
                // field.
                CalrivoSerializeRoot.WriteEnum(this.netType, writer);
                CalrivoSerializeRoot.WriteEnum(this.encryption, writer);
                CalrivoSerializeRoot.WriteEnum(this.authentication, writer);
                // The key goes last, so the first four fields keep exactly the layout of
                // GetNetworkInfo_Response.
                this.key.ToBinaryStream(writer);
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                Globals.UnPack(reader, out this.ssid);
                this.netType = ((NetworkType)(CalrivoSerializeRoot.ReadEnum<NetworkType>(reader)));
                this.encryption = ((EncryptionType)(CalrivoSerializeRoot.ReadEnum<EncryptionType>(reader)));
                this.authentication = ((AuthenticationMode)(CalrivoSerializeRoot.ReadEnum<AuthenticationMode>(reader)));
                // Read last, to match its position in ToBinaryStream. Moving this read before the
                // enums would make the parser read enum data as a string.
                Globals.UnPack(reader, out this.key);
                // Complete is set only after all five reads. Any earlier failure leaves some
                // fields replaced and sets Failed before rethrowing.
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
