/*
 * Describes the permitted physical channels: one list for the 2.4 GHz band, one for the 5 GHz
 * band, and the regulatory domain they belong to. The payload is the 2.4 GHz array, then the 5 GHz
 * array, then the domain enum, and it is read back in that order. The enum comes last here,
 * whereas Var_ChannelRange writes its enum first, so the layouts are not interchangeable. Equality
 * requires both arrays and the domain to match.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the allowed physical channels. \n
    /// </summary>
    [Variable]
    internal class Var_AllowedChannels : VariableType
    {
        TArray<TU16> band24GHz;
        TArray<TU16> band5GHz;
        RegulatoryDomain regulatoryDomain;

        public const ushort VariableId = 64773;

        public Var_AllowedChannels()
        {
            this.band24GHz = new TArray<TU16>();
            this.band5GHz = new TArray<TU16>();
            // The default domain is WorldWide. Var_HaLowRegion starts from Fcc instead.
            this.regulatoryDomain = Brimeto.Core.WirelessNetworking.RegulatoryDomain.WorldWide;
        }

        /// <summary>
        /// Both arrays must be non-null, because Equals and ToBinaryStream call members on them.
        /// </summary>
        public Var_AllowedChannels(
                    TArray<TU16> band24GHz,
                    TArray<TU16> band5GHz,
                    RegulatoryDomain regulatoryDomain)
        {
            this.band24GHz = band24GHz;
            this.band5GHz = band5GHz;
            this.regulatoryDomain = regulatoryDomain;
        }

        /// <summary>
        /// The getter and setter convert through the casts TArray&lt;TU16&gt; defines. The 5 GHz
        /// property works the same way.
        /// </summary>
        public TU16[] Band24GHz
        {
            set { band24GHz = (TArray<TU16>)value; }
            get { return (TU16[])band24GHz; }
        }

        public TU16[] Band5GHz
        {
            set { band5GHz = (TArray<TU16>)value; }
            get { return (TU16[])band5GHz; }
        }

        public RegulatoryDomain RegulatoryDomain
        {
            set { regulatoryDomain = value; }
            get { return regulatoryDomain; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 2, the same as Var_ActiveAdapter and Var_CirronetAdapter.
        /// </summary>
        public override ushort Category { get { return 2; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // Every instance hashes alike, consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(Var_AllowedChannels))
            {
                Var_AllowedChannels var = (Var_AllowedChannels)obj;

                // Array equality is decided by TArray<TU16>.Equals, including whether element
                // order matters.
                if (!band24GHz.Equals(var.band24GHz))
                {
                    return false;
                }

                if (!band5GHz.Equals(var.band5GHz))
                {
                    return false;
                }

                if (!regulatoryDomain.Equals(var.regulatoryDomain))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_AllowedChannels a, Var_AllowedChannels b)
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

            return a.Equals(b);
        }

        //! Auto generated code
        public static bool operator !=(Var_AllowedChannels a, Var_AllowedChannels b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The 2.4 GHz list is written before the 5 GHz list. The reads below follow the
                // same order, so the lists cannot be swapped on one side only.
                this.band24GHz.ToBinaryStream(writer);
                this.band5GHz.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum<RegulatoryDomain>(regulatoryDomain, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                Globals.UnPack<TArray<TU16>>(reader, out this.band24GHz);
                Globals.UnPack<TArray<TU16>>(reader, out this.band5GHz);
                // The domain is read last, after both arrays, mirroring ToBinaryStream.
                regulatoryDomain = (RegulatoryDomain)CalrivoSerializeRoot.ReadEnum<RegulatoryDomain>(reader);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Arrays read before the failure keep their new contents.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
