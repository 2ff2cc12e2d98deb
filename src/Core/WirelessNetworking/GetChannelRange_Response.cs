/*
 * Reply to a channel-range request, holding a RadioFrequency value, a list of TU16 channel numbers
 * and one server channel. ParseBinaryStream fills the three fields in the same order that
 * ToBinaryStream writes them: the frequency enum, then the channel array, then the server channel.
 * The wire layout matches SetChannelRange_Request field for field, so values read here have the
 * same types that request sends.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Response()]
    internal class GetChannelRange_Response : DeviceResponse<GetChannelRange_Response> {
        
        private RadioFrequency frequency;
        
        private TArray<TU16> channels;
        
        private TU16 serverChannel;
        
        public const byte Id = 7;
        
        /// <summary>
        /// These defaults give every field a value, so a freshly created instance can be
        /// serialized. Frequency starts as RadioFrequency.Invalid and the channel list starts
        /// empty.
        /// </summary>
        public GetChannelRange_Response() {
            this.frequency = RadioFrequency.Invalid;
            this.channels = new TArray<TU16>();
            this.serverChannel = new TU16();
        }
        
        
        /// <summary>
        /// No argument is checked here. ToBinaryStream later calls methods on channels and
        /// serverChannel, so both must be real instances.
        /// </summary>
        public GetChannelRange_Response(RadioFrequency frequency, TArray<TU16> channels, Brimeto.Types.TU16 serverChannel) {
            this.frequency = frequency;
            this.channels = channels;
            this.serverChannel = serverChannel;
        }
        
        public RadioFrequency Frequency {
            get {
                return this.frequency;
            }
            set {
                this.frequency = value;
            }
        }
        
        /// <summary>
        /// Exposes the TArray field as a plain TU16 array through explicit casts in both
        /// directions. The TArray form is what ToBinaryStream writes.
        /// </summary>
        public Brimeto.Types.TU16[] Channels {
            get {
                return ((Brimeto.Types.TU16[])(this.channels));
            }
            set {
                this.channels = ((TArray<TU16>)(value));
            }
        }
        
        public Brimeto.Types.TU16 ServerChannel {
            get {
                return this.serverChannel;
            }
            set {
                this.serverChannel = value;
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
                return "GetChannelRange";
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
        /// The fields are written with nothing between them to mark boundaries, so reordering these
        /// three calls breaks any reader of this message.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer) {
            try {
                CalrivoSerializeRoot.WriteEnum(this.frequency, writer);
                this.channels.ToBinaryStream(writer);
                this.serverChannel.ToBinaryStream(writer);
            }
            catch (System.Exception) {
                throw;
            }
        }
        
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count) {
            try {
                this.frequency = ((RadioFrequency)(CalrivoSerializeRoot.ReadEnum<RadioFrequency>(reader)));
                Globals.UnPack(reader, out this.channels);
                Globals.UnPack(reader, out this.serverChannel);
                // Reached only after all three reads succeed. If one throws, the fields read
                // before it keep their new values while Parsed becomes Failed.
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
