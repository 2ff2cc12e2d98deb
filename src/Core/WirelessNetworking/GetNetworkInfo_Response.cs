/*
 * Reply carrying a device's network settings: an SSID wide string and three enums for network
 * type, encryption and authentication. Serialization writes the string first and then the three
 * enums through CalrivoSerializeRoot, and parsing reads them back in that order. The layout is the
 * first four fields of SetNetworkInfo_Request without its trailing key, so this reply never
 * returns the key.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    internal class GetNetworkInfo_Response : DeviceResponse<GetNetworkInfo_Response> {
        
        private TStringW ssid;
        
        private NetworkType netType;
        
        private EncryptionType encryption;
        
        private AuthenticationMode authentication;
        
        public const byte Id = 4;
        
        /// <summary>
        /// Every enum starts at its Invalid member and the SSID starts empty. An unparsed instance
        /// therefore reports Invalid and still serializes without a missing SSID object.
        /// </summary>
        public GetNetworkInfo_Response() {
            this.ssid = new TStringW();
            this.netType = NetworkType.Invalid;
            this.encryption = EncryptionType.Invalid;
            this.authentication = AuthenticationMode.Invalid;
        }
        
        
        /// <summary>
        /// Arguments are stored unchecked. ssid must be a real instance, because ToBinaryStream
        /// calls its ToBinaryStream method.
        /// </summary>
        public GetNetworkInfo_Response(Brimeto.Types.TStringW ssid, NetworkType netType, EncryptionType encryption, AuthenticationMode authentication) {
            this.ssid = ssid;
            this.netType = netType;
            this.encryption = encryption;
            this.authentication = authentication;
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
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
            try {
                this.ssid.ToBinaryStream(writer);
                // The three enums follow the SSID directly. Their width on the wire is whatever
                // CalrivoSerializeRoot.WriteEnum uses, and ReadEnum in ParseBinaryStream must
                // agree with it.
                CalrivoSerializeRoot.WriteEnum(this.netType, writer);
                CalrivoSerializeRoot.WriteEnum(this.encryption, writer);
                CalrivoSerializeRoot.WriteEnum(this.authentication, writer);
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                Globals.UnPack(reader, out this.ssid);
                // Each ReadEnum call names the same type that WriteEnum wrote at that position.
                // Swapping two of these lines would assign one setting's value to another.
                this.netType = ((NetworkType)(CalrivoSerializeRoot.ReadEnum<NetworkType>(reader)));
                this.encryption = ((EncryptionType)(CalrivoSerializeRoot.ReadEnum<EncryptionType>(reader)));
                this.authentication = ((AuthenticationMode)(CalrivoSerializeRoot.ReadEnum<AuthenticationMode>(reader)));
                // Set only once all four fields are read. An exception part way through leaves
                // earlier fields updated and sets Parsed to Failed before rethrowing.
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
