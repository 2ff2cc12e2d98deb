/*
 * Obsolete reply holding one wide-string name, which ToBinaryStream writes and ParseBinaryStream
 * reads back as the whole payload.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    [System.Obsolete()]
    internal class GetUser_Response : DeviceResponse<GetUser_Response> {
        
        private TStringW name;
        
        public const byte Id = 8;
        
        /// <summary>
        /// Uses an empty TStringW rather than leaving the field unset, so serialization works
        /// before any parse or assignment.
        /// </summary>
        public GetUser_Response() {
            this.name = new TStringW();
        }
        
        
        /// <summary>
        /// The name is kept as passed. ToBinaryStream calls name.ToBinaryStream, so the argument
        /// must be a real instance.
        /// </summary>
        public GetUser_Response(Brimeto.Types.TStringW name) {
            this.name = name;
        }
        
        public Brimeto.Types.TStringW Name {
            get {
                return this.name;
            }
            // Whatever is assigned here is exactly what the next ToBinaryStream call writes.
            set {
                this.name = value;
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
                return "GetUser";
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
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                // The name is the only field, so its encoding alone sets the message length. Any
                // length framing comes from TStringW rather than from this class.
                Globals.UnPack(reader, out this.name);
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
