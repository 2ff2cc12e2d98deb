/*
 * Request that sends a device a RadioFrequency value, a list of TU16 channels and one server
 * channel. It uses the same three-field layout that GetChannelRange_Response uses for its reply.
 * Serialization writes frequency, channels and server channel in that order, and parsing reads
 * them back the same way. The reply, SetChannelRange_Response with Id 6, has no payload.
 */
#pragma warning disable 1591

using System;
namespace Brimeto.Core.WirelessNetworking {
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    [Request()]
    internal class SetChannelRange_Request : DeviceRequest<SetChannelRange_Request> {
        
        private RadioFrequency frequency;
        
        private TArray<TU16> channels;
        
        private TU16 serverChannel;
        
        public const byte Id = 6;
        
        /// <summary>
        /// The defaults mirror GetChannelRange_Response: an Invalid frequency, an empty channel
        /// list and a new TU16. A default request therefore serializes with every field set.
        /// </summary>
        public SetChannelRange_Request() {
            this.frequency = RadioFrequency.Invalid;
            this.channels = new TArray<TU16>();
            this.serverChannel = new TU16();
        }
        
        
        /// <summary>
        /// Values are taken as passed. ToBinaryStream later calls methods on channels and
        /// serverChannel, so both must be real instances.
        /// </summary>
        public SetChannelRange_Request(RadioFrequency frequency, TArray<TU16> channels, Brimeto.Types.TU16 serverChannel) {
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
        /// Callers work with a TU16 array while the class stores a TArray. The explicit casts in
        /// each accessor convert between the two forms.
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
                return "SetChannelRange";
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
        /// The frequency enum goes first, ahead of the channel list. The parser reads the enum
        /// before it unpacks the array, so the two methods must keep this order.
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
                // Marks success only after the server channel, the last field, has been read. A
                // failure before that sets Failed and rethrows.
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
