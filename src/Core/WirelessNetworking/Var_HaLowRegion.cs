/*
 * Carries a regulatory domain as a single enum variable. The value goes through
 * CalrivoSerializeRoot.WriteEnum on output and ReadEnum on input, so its encoding is set by that
 * helper, not by this class. Equality compares the enum value, and Parsed records whether the last
 * read succeeded.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the set HaLow regulatoray domain. \n
    /// </summary>
    [Variable]
    internal class Var_HaLowRegion : VariableType
    {
        RegulatoryDomain region;

        public const ushort VariableId = 64778;

        public Var_HaLowRegion()
        {
            // The default is Fcc, unlike Var_AllowedChannels, which starts from WorldWide.
            this.region = RegulatoryDomain.Fcc;
        }

        public Var_HaLowRegion(
                    RegulatoryDomain region)
        {
            this.region = region;
        }

        /// <summary>
        /// Assignment takes any RegulatoryDomain value; no range check is done here.
        /// </summary>
        public RegulatoryDomain Region
        {
            set { region = value; }
            get { return region; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 16, matching the other variables in this group that hold a single
        /// setting.
        /// </summary>
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The value is constant for all instances, consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() == typeof(Var_HaLowRegion))
            {
                Var_HaLowRegion var = (Var_HaLowRegion)obj;

                // The enum is compared by value, so two instances with the same domain are equal.
                if (!region.Equals(var.region))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_HaLowRegion a, Var_HaLowRegion b)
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
        public static bool operator !=(Var_HaLowRegion a, Var_HaLowRegion b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The enum is the entire payload.
                CalrivoSerializeRoot.WriteEnum<RegulatoryDomain>(region, writer);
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
                // ReadEnum's result is cast back to RegulatoryDomain; the decoding is left to
                // ReadEnum.
                region = (RegulatoryDomain)CalrivoSerializeRoot.ReadEnum<RegulatoryDomain>(reader);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
