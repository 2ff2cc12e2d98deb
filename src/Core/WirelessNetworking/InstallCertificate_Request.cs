/*
 * Obsolete request to install a certificate, made of a TU32 flags value, a FileTransfer.FileArea
 * source area and a wide-string filename. The three fields are serialized and parsed in one fixed
 * order. The matching InstallCertificate_Response with Id 3 carries no payload.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    [System.Obsolete()]
    internal class InstallCertificate_Request : DeviceRequest<InstallCertificate_Request> {
        
        private TU32 flags;
        
        private FileTransfer.FileArea sourceArea;
        
        private TStringW filename;
        
        public const byte Id = 3;
        
        public InstallCertificate_Request() {
            // Flags start at zero and the source area at FileArea.None, so a default instance
            // serializes a well-defined payload with an empty filename.
            this.flags = new TU32(0);
            this.sourceArea = FileTransfer.FileArea.None;
            this.filename = new TStringW();
        }
        
        
        /// <summary>
        /// No argument is checked here. ToBinaryStream later calls methods on flags and filename,
        /// so both must be real instances.
        /// </summary>
        public InstallCertificate_Request(Brimeto.Types.TU32 flags, FileTransfer.FileArea sourceArea, Brimeto.Types.TStringW filename) {
            this.flags = flags;
            this.sourceArea = sourceArea;
            this.filename = filename;
        }
        
        public Brimeto.Types.TU32 Flags {
            get {
                return this.flags;
            }
            set {
                this.flags = value;
            }
        }
        
        public FileTransfer.FileArea SourceArea {
            get {
                return this.sourceArea;
            }
            set {
                this.sourceArea = value;
            }
        }
        
        public Brimeto.Types.TStringW Filename {
            get {
                return this.filename;
            }
            set {
                this.filename = value;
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
        /// The wire order is flags, then the source area enum, then the filename. The parser must
        /// read them in exactly this order, because the enum width comes from CalrivoSerializeRoot
        /// and no field carries a tag.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
            try {
                this.flags.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(this.sourceArea, writer);
                this.filename.ToBinaryStream(writer);
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                // If any read throws, the fields read before it stay overwritten and Parsed ends
                // as Failed.
                Globals.UnPack(reader, out this.flags);
                this.sourceArea = ((FileTransfer.FileArea)(CalrivoSerializeRoot.ReadEnum<FileTransfer.FileArea>(reader)));
                Globals.UnPack(reader, out this.filename);
                // Complete is recorded only after the filename, the last field, has been read.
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
