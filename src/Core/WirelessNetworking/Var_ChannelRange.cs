/*
 * Carries a channel-ranging request as one serializable variable: a radio frequency, a list of
 * channels and one server channel. ToBinaryStream writes the three fields in a fixed order, and
 * ParseBinaryStream reads them back in that same order, so the two methods must always change
 * together. Equals compares all three fields, and the static operators route through it.
 * ParseBinaryStream records its outcome in Parsed, which a caller can check after a read.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the action to perform the channel ranging. \n
    /// Type: <see href="Brimeto.Core.WirelessNetworking.RadioFrequency">Brimeto.Core.WirelessNetworking.RadioFrequency</see> .
    /// </summary>
    [Variable]
    internal class Var_ChannelRange : VariableType
    {
        RadioFrequency frequency;
        TArray<TU16> channels;
        TU16 serverChannel;

        public const ushort VariableId = 64770;

        public Var_ChannelRange()
        {
            // A default instance starts at RadioFrequency.Invalid until a value is assigned or
            // parsed.
            this.frequency = RadioFrequency.Invalid;
            this.channels = new TArray<TU16>();
            this.serverChannel = new TU16();
        }

        /// <summary>
        /// The arguments are stored as given. channels and serverChannel must be non-null, because
        /// Equals and ToBinaryStream call members on them.
        /// </summary>
        public Var_ChannelRange(
                    RadioFrequency frequency,
                    TArray<TU16> channels,
                    TU16 serverChannel)
        {
            this.frequency = frequency;
            this.channels = channels;
            this.serverChannel = serverChannel;
        }

        public RadioFrequency Frequency
        {
            set { frequency = value; }
            get { return frequency; }
        }

        /// <summary>
        /// Both directions rely on the conversions that TArray&lt;TU16&gt; defines to and from
        /// TU16[].
        /// </summary>
        public TU16[] Channels
        {
            set { channels = (TArray<TU16>)value; }
            get { return (TU16[])channels; }
        }

        public TU16 ServerChannel
        {
            set { serverChannel = value; }
            get { return serverChannel; }
        }

        /// <summary>
        /// Each variable class in this group has its own id, running from 64770 to 64782.
        /// </summary>
        public override ushort Variable_Id { get { return VariableId; } }
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // Every instance returns the same value, so the hash agrees with Equals whatever the
            // fields hold.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact type match is compared field by field. A derived type falls through to
            // base.Equals.
            if (obj.GetType() == typeof(Var_ChannelRange))
            {
                Var_ChannelRange var = (Var_ChannelRange)obj;

                if (!frequency.Equals(var.frequency))
                {
                    return false;
                }

                if (!channels.Equals(var.channels))
                {
                    return false;
                }

                if (!serverChannel.Equals(var.serverChannel))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_ChannelRange a, Var_ChannelRange b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) &&
                System.Object.ReferenceEquals(b, null))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (System.Object.ReferenceEquals(a, null))
            {
                return false;
            }

            // Here a is non-null. A null b is rejected by the null check at the top of Equals.
            return a.Equals(b);
        }

        //! Auto generated code
        public static bool operator !=(Var_ChannelRange a, Var_ChannelRange b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The wire order is frequency, then the channel array, then the server channel,
                // matching the reads in ParseBinaryStream.
                CalrivoSerializeRoot.WriteEnum<RadioFrequency>(frequency, writer);
                this.channels.ToBinaryStream(writer);
                this.serverChannel.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // The exception propagates with its original stack trace. Bytes already written
                // are not undone here.
                throw;
            }
        }


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                frequency = (RadioFrequency)CalrivoSerializeRoot.ReadEnum<RadioFrequency>(reader);
                Globals.UnPack<TArray<TU16>>(reader, out this.channels);
                Globals.UnPack<TU16>(reader, out this.serverChannel);
                // This is reached only after all three fields are read, so Complete means the
                // whole record was consumed.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status becomes Failed and the exception still propagates. Fields read before
                // the failure keep their new values: if the channel array fails, the frequency is
                // already replaced.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
