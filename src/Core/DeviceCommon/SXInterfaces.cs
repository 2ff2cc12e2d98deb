/*
 * Defines four small trace-configuration records: a channel's mask and output stream, a trace
 * bit's number, name and description, the channel and mask for starting trace storage, and a
 * low/high code window. Each derives from DeviceValueType and follows the same pattern. Equals
 * compares the fields one by one, and the == operator routes through Equals. ToBinaryStream writes
 * the fields in declaration order. ParseBinaryStream reads them back in that same order, so the
 * two methods must change together whenever a field is added, removed or reordered.
 */
#pragma warning disable SA1402 // File may only contain a single class
using System;
using System.IO;
using System.Xml.Serialization;
using Brimeto.Core.CommonTypes;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Core.DeviceCommon
{
    /// <summary>Sets the trace scope for a log channel. </summary>
    [Data]
    internal class TraceChannelSetting : DeviceValueType
    {
        /// <summary>
        /// Equals compares these three fields, and the binary format carries them in this order:
        /// channel, then mask, then stream.
        /// </summary>
        private TU16 traceChannel;
        private TU32 traceMask;
        private TraceStream traceStream;

        /// <summary>
        /// Exposed to the base class through the Type_Id override below.
        /// </summary>
        public const ushort TypeId = 17230;

        /// <summary>
        /// Starts with fresh TU16 and TU32 values and TraceStream.None. A default instance
        /// therefore equals another default instance, provided the field types compare by value.
        /// </summary>
        public TraceChannelSetting()
        {
            this.traceChannel = new TU16();
            this.traceMask = new TU32();
            this.traceStream = TraceStream.None;
        }

        /// <summary>
        /// Stores the given values as they are, with no validation or copying done here.
        /// </summary>
        public TraceChannelSetting(TU16 traceChannel, TU32 traceMask, TraceStream traceStream)
        {
            this.traceChannel = traceChannel;
            this.traceMask = traceMask;
            this.traceStream = traceStream;
        }

        public TU16 TraceChannel
        {
            get
            {
                return this.traceChannel;
            }

            set
            {
                this.traceChannel = value;
            }
        }

        public TU32 TraceMask
        {
            get
            {
                return this.traceMask;
            }

            set
            {
                this.traceMask = value;
            }
        }

        public TraceStream TraceStream
        {
            get
            {
                return this.traceStream;
            }

            set
            {
                this.traceStream = value;
            }
        }

        /// <summary>
        /// Returns this class's constant, so callers holding only a DeviceValueType can read which
        /// record kind it is.
        /// </summary>
        public override ushort Type_Id => TypeId;

        /// <summary>
        /// Every instance hashes to the same value. This keeps equal objects on equal hashes even
        /// though Equals looks at mutable fields. Hash-based collections then separate entries by
        /// Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Matches only when the argument's runtime type is exactly TraceChannelSetting, so a
        /// derived type goes to the base comparison. Comparison stops at the first field that
        /// differs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(TraceChannelSetting))
            {
                TraceChannelSetting v = (TraceChannelSetting)obj;

                // TraceChannel
                if (!this.traceChannel.Equals(v.traceChannel))
                {
                    return false;
                }

                // TraceMask
                if (!this.traceMask.Equals(v.traceMask))
                {
                    return false;
                }

                // TraceStream
                if (!this.traceStream.Equals(v.traceStream))
                {
                    return false;
                }

                return true;
            }
            else
            {
                // For any other type, the result is whatever DeviceValueType.Equals decides.
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object force reference null checks, so this operator does not call itself
        /// recursively. Example: a null and b null gives true. a null and b non-null gives false. a
        /// non-null and b null reaches Equals(null), which returns false.
        /// </summary>
        public static bool operator ==(TraceChannelSetting a, TraceChannelSetting b)
        {
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            if ((object)a == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(TraceChannelSetting a, TraceChannelSetting b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Write order must mirror the read order in ParseBinaryStream: channel, mask, then the
        /// enum.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.traceChannel.ToBinaryStream(writer);
                this.traceMask.ToBinaryStream(writer);
                // The enum goes through the WriteEnum helper rather than a field method; ReadEnum
                // is its counterpart on the read side.
                CalrivoSerializeRoot.WriteEnum<TraceStream>(this.traceStream, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills the fields straight from the reader in write order. Parsed records whether every
        /// field arrived.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.traceChannel);
                Globals.UnPack(reader, out this.traceMask);
                // The helper's result is cast back to TraceStream before it is stored.
                this.traceStream = (TraceStream)CalrivoSerializeRoot.ReadEnum<TraceStream>(reader);
                // Reached only after all three reads succeed, so Complete means every field was
                // replaced from the stream.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any field read before the failure keeps its new value, and the exception still
                // reaches the caller after the status is set.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>Contains detailed information about the contents of the trace log. </summary>
    [Data]
    internal class TraceBitInformation : DeviceValueType
    {
        /// <summary>
        /// Equals compares these fields in this order, and both binary methods use the same order:
        /// number, name, description.
        /// </summary>
        private TU8 bitNumber;
        private TStringA bitName;
        private TStringA bitDescription;

        public const ushort TypeId = 13906;

        /// <summary>
        /// Initializes every field to a new empty instance, so the accessors and Equals have
        /// objects to work on.
        /// </summary>
        public TraceBitInformation()
        {
            this.bitNumber = new TU8();
            this.bitName = new TStringA();
            this.bitDescription = new TStringA();
        }

        /// <summary>
        /// Stores the given values as they are.
        /// </summary>
        public TraceBitInformation(TU8 bitNumber, TStringA bitName, TStringA bitDescription)
        {
            this.bitNumber = bitNumber;
            this.bitName = bitName;
            this.bitDescription = bitDescription;
        }

        public TU8 BitNumber
        {
            get
            {
                return this.bitNumber;
            }

            set
            {
                this.bitNumber = value;
            }
        }

        public TStringA BitName
        {
            get
            {
                return this.bitName;
            }

            set
            {
                this.bitName = value;
            }
        }

        public TStringA BitDescription
        {
            get
            {
                return this.bitDescription;
            }

            set
            {
                this.bitDescription = value;
            }
        }

        public override ushort Type_Id => TypeId;

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Matches only an exact TraceBitInformation. The number is checked first, then the name,
        /// then the description, and the first mismatch returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(TraceBitInformation))
            {
                TraceBitInformation v = (TraceBitInformation)obj;

                // BitNumber
                if (!this.bitNumber.Equals(v.bitNumber))
                {
                    return false;
                }

                // BitName
                if (!this.bitName.Equals(v.bitName))
                {
                    return false;
                }

                // BitDescription
                if (!this.bitDescription.Equals(v.bitDescription))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The object casts keep the null checks on references. A non-null left side defers to
        /// Equals, which rejects a null right side.
        /// </summary>
        public static bool operator ==(TraceBitInformation a, TraceBitInformation b)
        {
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            if ((object)a == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(TraceBitInformation a, TraceBitInformation b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Each field serializes itself in turn. Both strings go through TStringA's own writer, so
        /// ParseBinaryStream must unpack them in the same order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.bitNumber.ToBinaryStream(writer);
                this.bitName.ToBinaryStream(writer);
                this.bitDescription.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the number, name and description in the order ToBinaryStream wrote them.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.bitNumber);
                Globals.UnPack(reader, out this.bitName);
                Globals.UnPack(reader, out this.bitDescription);
                // Set only when all three fields were read. On an exception the status becomes
                // Failed instead.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Fields unpacked before the failure stay overwritten, and the exception is
                // rethrown after the status is set.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>Starts a log channel to write the Trace buffer to file. </summary>
    [Data]
    internal class TraceStoreStartSetting : DeviceValueType
    {
        /// <summary>
        /// Both fields take part in Equals and in the stream, channel first and mask second.
        /// </summary>
        private TU16 traceChannel;
        private TU32 mask;

        public const ushort TypeId = 48856;

        /// <summary>
        /// Gives a new empty channel and mask, so Equals never starts from unset fields.
        /// </summary>
        public TraceStoreStartSetting()
        {
            this.traceChannel = new TU16();
            this.mask = new TU32();
        }

        public TraceStoreStartSetting(TU16 traceChannel, TU32 mask)
        {
            this.traceChannel = traceChannel;
            this.mask = mask;
        }

        public TU16 TraceChannel
        {
            get
            {
                return this.traceChannel;
            }

            set
            {
                this.traceChannel = value;
            }
        }

        public TU32 Mask
        {
            get
            {
                return this.mask;
            }

            set
            {
                this.mask = value;
            }
        }

        public override ushort Type_Id => TypeId;

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Matches only an exact TraceStoreStartSetting, comparing the channel and then the mask.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(TraceStoreStartSetting))
            {
                TraceStoreStartSetting v = (TraceStoreStartSetting)obj;

                // TraceChannel
                if (!this.traceChannel.Equals(v.traceChannel))
                {
                    return false;
                }

                // Mask
                if (!this.mask.Equals(v.mask))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// A null left side equals only a null right side. Otherwise the check falls through to
        /// Equals.
        /// </summary>
        public static bool operator ==(TraceStoreStartSetting a, TraceStoreStartSetting b)
        {
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            if ((object)a == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(TraceStoreStartSetting a, TraceStoreStartSetting b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Writes the channel and then the mask. Keep this in step with the two reads in
        /// ParseBinaryStream.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.traceChannel.ToBinaryStream(writer);
                this.mask.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the channel and then the mask. Parsed ends as Complete only when both reads
        /// succeed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.traceChannel);
                Globals.UnPack(reader, out this.mask);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The channel may already be replaced when the mask read fails, and the exception
                // still reaches the caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Defines the range of error codes to log within a Trace channel.
    /// </summary>
    [Data]
    internal class TraceCodeWindow : DeviceValueType
    {
        /// <summary>
        /// The two codes bound the window. Nothing in this class compares them with each other, so
        /// any pair of values is stored as given.
        /// </summary>
        private TU16 lowestCode;
        private TU16 highestCode;

        public const ushort TypeId = 64622;

        /// <summary>
        /// A default window holds two fresh TU16 values.
        /// </summary>
        public TraceCodeWindow()
        {
            this.lowestCode = new TU16();
            this.highestCode = new TU16();
        }

        public TraceCodeWindow(TU16 lowestCode, TU16 highestCode)
        {
            this.lowestCode = lowestCode;
            this.highestCode = highestCode;
        }

        public TU16 LowestCode
        {
            get
            {
                return this.lowestCode;
            }

            set
            {
                this.lowestCode = value;
            }
        }

        public TU16 HighestCode
        {
            get
            {
                return this.highestCode;
            }

            set
            {
                this.highestCode = value;
            }
        }

        public override ushort Type_Id => TypeId;

        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Matches only an exact TraceCodeWindow. The lowest code is compared first, then the
        /// highest, and a mismatch in either returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(TraceCodeWindow))
            {
                TraceCodeWindow v = (TraceCodeWindow)obj;

                // LowestCode
                if (!this.lowestCode.Equals(v.lowestCode))
                {
                    return false;
                }

                // HighestCode
                if (!this.highestCode.Equals(v.highestCode))
                {
                    return false;
                }

                return true;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Same null handling as the other records: two nulls are equal, and a null on one side
        /// only is not.
        /// </summary>
        public static bool operator ==(TraceCodeWindow a, TraceCodeWindow b)
        {
            if (((object)a == null) && ((object)b == null))
            {
                return true;
            }

            if ((object)a == null)
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(TraceCodeWindow a, TraceCodeWindow b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Example: a window from 10 to 20 is written as the TU16 for 10 followed by the TU16 for
        /// 20.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.lowestCode.ToBinaryStream(writer);
                this.highestCode.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the lowest code and then the highest, matching the write order. Complete is set
        /// only after both are read.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.lowestCode);
                Globals.UnPack(reader, out this.highestCode);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A failure while reading the highest code leaves the lowest code already
                // replaced, and the exception is rethrown.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
#pragma warning restore SA1402 // File may only contain a single class
