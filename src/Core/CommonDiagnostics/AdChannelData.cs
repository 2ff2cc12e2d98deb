/*
 * Describes analog-to-digital converter diagnostics in two DeviceValueType records. AdChannelData,
 * type id 4354, holds one channel: its capability, channel number, display name, unit label, high
 * and low alert flags, raw count and calibrated value. AdConverter, type id 4355, holds a
 * converter id, a name and a TArray of those channel records. Its ChannelData property converts
 * between a plain array and that TArray through casts. Both classes compare field values and read
 * and write their fields by position in one fixed order. AdConverter hands the reading and writing
 * of its channel list to the TArray member.
 */
namespace Brimeto.Core.CommonDiagnostics {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    
    /// <summary>
    ///  Analog-to-digital converter channel data. 
    /// 
    /// Provides data values of a probe from the perspective of 
    /// Analog to Digital converters. 
    /// </summary>
    [Data]
    internal class AdChannelData : DeviceValueType {
        /// <summary>
        ///  Hardware Capability ID for which the channel is reported. 
        /// </summary>
        private TU16 hwCapability;
        /// <summary>
        ///  Identify a channel of a converter. 
        /// </summary>
        private TU16 channel;
        /// <summary>
        ///  Converter channel name, for display. 
        /// </summary>
        private TStringA name;
        /// <summary>
        ///  Unit label of measured value in ASCII string, for display. 
        /// </summary>
        private TStringA unitLabel;
        /// <summary>
        ///  Whether or not this channel is in the alerted high state. 
        /// </summary>
        private TBool alertedHigh;
        /// <summary>
        ///  Whether or not this channel is in the alerted low state. 
        /// </summary>
        private TBool alertedLow;
        /// <summary>
        ///  Provides a value of measured raw coount or an atmost representative equivalent. 
        /// </summary>
        private TU16 rawValue;
        /// <summary>
        ///  Provides calibrated measured value. 
        /// </summary>
        private TD64 value;
        /// <summary>
        /// (Type Id #4354 = 0x1102) 
        /// Provides data values of a probe from the perspective of 
        /// Analog to Digital converters. 
        /// </summary>
        public const UInt16 TypeId = 4354;
        /// <summary>
        /// Default wrappers for all eight fields, so a fresh channel record can be compared or
        /// written without unset fields.
        /// </summary>
        public  AdChannelData() { 
            this.hwCapability = new TU16(); 
            this.channel = new TU16(); 
            this.name = new TStringA(); 
            this.unitLabel = new TStringA(); 
            this.alertedHigh = new TBool(); 
            this.alertedLow = new TBool(); 
            this.rawValue = new TU16(); 
            this.value = new TD64(); 
        }
        /// <summary>
        /// Construction 
        /// </summary>
        /// <param name="hwCapability">Hardware Capability ID for which the channel is reported. </param>
        /// <param name="channel">Identify a channel of a converter. </param>
        /// <param name="name">Converter channel name, for display. </param>
        /// <param name="unitLabel">Unit label of measured value in ASCII string, for display. </param>
        /// <param name="alertedHigh">Whether or not this channel is in the alerted high state. </param>
        /// <param name="alertedLow">Whether or not this channel is in the alerted low state. </param>
        /// <param name="rawValue">Provides a value of measured raw coount or an atmost representative equivalent. </param>
        /// <param name="value">Provides calibrated measured value. </param>
        public  AdChannelData(TU16  hwCapability, TU16  channel, TStringA  name, TStringA  unitLabel, TBool  alertedHigh, TBool  alertedLow, TU16  rawValue, TD64  value) { 
            // Kept as given, with no checks. Each argument must be usable, because Equals and
            // ToBinaryStream call into every field.
            this.hwCapability =  hwCapability; 
            this.channel =  channel; 
            this.name =  name; 
            this.unitLabel =  unitLabel; 
            this.alertedHigh =  alertedHigh; 
            this.alertedLow =  alertedLow; 
            this.rawValue =  rawValue; 
            this.value =  value; 
        }
        
        /// <summary>
        ///  Hardware Capability ID for which the channel is reported. 
        /// </summary>
        public TU16 HwCapability { get { return this.hwCapability; } set { this.hwCapability = value; } }
        /// <summary>
        ///  Identify a channel of a converter. 
        /// </summary>
        public TU16 Channel { get { return this.channel; } set { this.channel = value; } }
        /// <summary>
        ///  Converter channel name, for display. 
        /// </summary>
        public TStringA Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        ///  Unit label of measured value in ASCII string, for display. 
        /// </summary>
        public TStringA UnitLabel { get { return this.unitLabel; } set { this.unitLabel = value; } }
        /// <summary>
        ///  Whether or not this channel is in the alerted high state. 
        /// </summary>
        public TBool AlertedHigh { get { return this.alertedHigh; } set { this.alertedHigh = value; } }
        /// <summary>
        ///  Whether or not this channel is in the alerted low state. 
        /// </summary>
        public TBool AlertedLow { get { return this.alertedLow; } set { this.alertedLow = value; } }
        /// <summary>
        ///  Provides a value of measured raw coount or an atmost representative equivalent. 
        /// </summary>
        public TU16 RawValue { get { return this.rawValue; } set { this.rawValue = value; } }
        /// <summary>
        ///  Provides calibrated measured value. 
        /// </summary>
        public TD64 Value { get { return this.value; } set { this.value = value; } }
        /// <summary>
        /// Returns 4354, so code holding only a DeviceValueType can tell a channel record from a
        /// converter record, which reports 4355.
        /// </summary>
        public override UInt16 Type_Id { get { return TypeId; } }
        /// <summary>
        /// The same constant for every channel record. Two records Equals calls equal therefore
        /// always share a hash, even though setters can change any field.
        /// </summary>
        public override Int32 GetHashCode() {
            return 0;
        }
        /// <summary>
        /// Exact runtime type match only; a subclass falls to base.Equals. The eight fields are
        /// checked in declaration order. For example, two readings of one channel that differ only
        /// in alertedHigh return false at the fifth check, before rawValue or value is examined.
        /// </summary>
        public override Boolean Equals(Object obj) {
            if (obj == null) {
                return (false);
            }
            if (obj.GetType() == typeof(AdChannelData)) {
                AdChannelData P = ((AdChannelData)(obj));
                if (!this.hwCapability.Equals(P.hwCapability)) {
                    return (false);
                }
                if (!this.channel.Equals(P.channel)) {
                    return (false);
                }
                if (!this.name.Equals(P.name)) {
                    return (false);
                }
                if (!this.unitLabel.Equals(P.unitLabel)) {
                    return (false);
                }
                if (!this.alertedHigh.Equals(P.alertedHigh)) {
                    return (false);
                }
                if (!this.alertedLow.Equals(P.alertedLow)) {
                    return (false);
                }
                if (!this.rawValue.Equals(P.rawValue)) {
                    return (false);
                }
                if (!this.value.Equals(P.value)) {
                    return (false);
                }
                return (true);
            }
            return (base.Equals(obj));
        }
        /// <summary>
        /// Both-null gives true and a-null gives false through the Object casts. Otherwise
        /// a.Equals(b) decides, and it is false for a null b.
        /// </summary>
        public static Boolean operator == (AdChannelData a, AdChannelData b) {
            if ((((Object)(a)) == null) 
                        && (((Object)(b)) == null)) {
                return (true);
            }
            if ((((Object)(a)) == null)) {
                return (false);
            }
            return (a.Equals(b));
        }
        public static Boolean operator != (AdChannelData a, AdChannelData b) {
            return (!(a == b));
        }
        /// <summary>
        /// Wire order is capability, channel, name, unit label, high flag, low flag, raw value,
        /// calibrated value. The two TStringA fields and the two TBool fields sit side by side. If
        /// one side swapped such a pair, parsing would still succeed, but the meanings would
        /// silently trade places.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            this.hwCapability.ToBinaryStream(writer);
            this.channel.ToBinaryStream(writer);
            this.name.ToBinaryStream(writer);
            this.unitLabel.ToBinaryStream(writer);
            this.alertedHigh.ToBinaryStream(writer);
            this.alertedLow.ToBinaryStream(writer);
            this.rawValue.ToBinaryStream(writer);
            this.value.ToBinaryStream(writer);
        }
        /// <summary>
        /// Reads in ToBinaryStream's order. On failure, Parsed becomes Failed and the exception is
        /// rethrown. Fields read before the failure keep their new values.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
            try {
                Globals.UnPack<TU16>(reader, out this.hwCapability);
                Globals.UnPack<TU16>(reader, out this.channel);
                Globals.UnPack<TStringA>(reader, out this.name);
                Globals.UnPack<TStringA>(reader, out this.unitLabel);
                Globals.UnPack<TBool>(reader, out this.alertedHigh);
                Globals.UnPack<TBool>(reader, out this.alertedLow);
                Globals.UnPack<TU16>(reader, out this.rawValue);
                Globals.UnPack<TD64>(reader, out this.value);
                // Set only once all eight fields have been unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
    
    /// <summary>
    ///  Data for an Analog-to-digital converter. 
    /// 
    /// </summary>
    [Data]
    internal class AdConverter : DeviceValueType {
        /// <summary>
        ///  The converter's identifier. 
        /// </summary>
        private TU16 id;
        /// <summary>
        ///  Converter name, for display. 
        /// </summary>
        private TStringA name;
        /// <summary>
        ///  List of converter channel data. 
        /// 
        /// Converter channel data 
        /// </summary>
        private TArray<AdChannelData> channelData;
        /// <summary>
        /// (Type Id #4355 = 0x1103) 
        /// 
        /// </summary>
        public const UInt16 TypeId = 4355;
        /// <summary>
        /// Starts with default id and name wrappers and a default TArray rather than null, so
        /// Equals and ToBinaryStream work on a fresh converter.
        /// </summary>
        public  AdConverter() { 
            this.id = new TU16(); 
            this.name = new TStringA(); 
            this.channelData = new TArray<AdChannelData>(); 
        }
        /// <summary>
        /// Construction 
        /// </summary>
        /// <param name="id">The converter's identifier. </param>
        /// <param name="name">Converter name, for display. </param>
        /// <param name="channelData">List of converter channel data. 
        /// 
        /// Converter channel data </param>
        public  AdConverter(TU16  id, TStringA  name, TArray<AdChannelData>  channelData) { 
            // Stores the three arguments as given, without checks. The channel list must be
            // usable, because Equals and ToBinaryStream call into it.
            this.id =  id; 
            this.name =  name; 
            this.channelData =  channelData; 
        }
        
        /// <summary>
        ///  The converter's identifier. 
        /// </summary>
        public TU16 Id { get { return this.id; } set { this.id = value; } }
        /// <summary>
        ///  Converter name, for display. 
        /// </summary>
        public TStringA Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        ///  List of converter channel data. 
        /// 
        /// Converter channel data 
        /// </summary>
        public AdChannelData[] ChannelData { get { return ((AdChannelData[])(this.channelData)); } set { this.channelData = (((TArray<AdChannelData>)(value))); } }
        /// <summary>
        /// Returns 4355, distinct from the 4354 of the channel records this converter holds.
        /// </summary>
        public override UInt16 Type_Id { get { return TypeId; } }
        /// <summary>
        /// Constant hash for every converter, consistent with the value-based Equals below whatever
        /// the channel list contains.
        /// </summary>
        public override Int32 GetHashCode() {
            return 0;
        }
        /// <summary>
        /// Exact type match required. The id and name checks run first and short-circuit. The
        /// channel list is then compared through TArray's own Equals, which decides what counts as
        /// equal channel lists.
        /// </summary>
        public override Boolean Equals(Object obj) {
            if (obj == null) {
                return (false);
            }
            if (obj.GetType() == typeof(AdConverter)) {
                AdConverter P = ((AdConverter)(obj));
                if (!this.id.Equals(P.id)) {
                    return (false);
                }
                if (!this.name.Equals(P.name)) {
                    return (false);
                }
                if (!this.channelData.Equals(P.channelData)) {
                    return (false);
                }
                return (true);
            }
            return (base.Equals(obj));
        }
        /// <summary>
        /// Null references are resolved through Object casts. A non-null a delegates to Equals,
        /// which rejects a null b.
        /// </summary>
        public static Boolean operator == (AdConverter a, AdConverter b) {
            if ((((Object)(a)) == null) 
                        && (((Object)(b)) == null)) {
                return (true);
            }
            if ((((Object)(a)) == null)) {
                return (false);
            }
            return (a.Equals(b));
        }
        public static Boolean operator != (AdConverter a, AdConverter b) {
            return (!(a == b));
        }
        /// <summary>
        /// The id and name precede the channel list on the wire. The TArray member writes the
        /// channel records last.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer) {
            this.id.ToBinaryStream(writer);
            this.name.ToBinaryStream(writer);
            this.channelData.ToBinaryStream(writer);
        }
        /// <summary>
        /// Reads id, name and the whole channel list, the last through one UnPack call, in
        /// ToBinaryStream's order. Any exception marks this converter Failed and is rethrown, and
        /// fields read before it keep their new values.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count) {
            try {
                Globals.UnPack<TU16>(reader, out this.id);
                Globals.UnPack<TStringA>(reader, out this.name);
                Globals.UnPack<TArray<AdChannelData>>(reader, out this.channelData);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception) {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
