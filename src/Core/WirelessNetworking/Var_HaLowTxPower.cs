/*
 * Holds a transmit power value as a single TU16 variable. ToBinaryStream writes the value through
 * TU16's serializer and ParseBinaryStream unpacks it back. Equality compares the one field, and
 * Parsed records the outcome of the last parse.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the set HaLow transmit power. \n
    /// </summary>
    [Variable]
    internal class Var_HaLowTxPower : VariableType
    {
        TU16 txPower;

        public const ushort VariableId = 64777;

        public Var_HaLowTxPower()
        {
            // The field starts as a new TU16, so the default instance is serializable.
            this.txPower = new TU16();
        }

        /// <summary>
        /// The argument must be non-null, because Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_HaLowTxPower(
                    TU16 txPower)
        {
            this.txPower = txPower;
        }

        public TU16 TxPower
        {
            set { txPower = value; }
            get { return txPower; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 16, like Var_HaLowServerChannel and Var_HaLowRegion.
        /// </summary>
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // Every instance returns the same hash, which stays consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any other type, including a subclass, goes to base.Equals.
            if (obj.GetType() == typeof(Var_HaLowTxPower))
            {
                Var_HaLowTxPower var = (Var_HaLowTxPower)obj;

                if (!txPower.Equals(var.txPower))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_HaLowTxPower a, Var_HaLowTxPower b)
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
        public static bool operator !=(Var_HaLowTxPower a, Var_HaLowTxPower b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // This writes only the TU16; no unit or scale is added here.
                this.txPower.ToBinaryStream(writer);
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

                Globals.UnPack<TU16>(reader, out this.txPower);
                // Complete follows a successful unpack.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The failure is recorded in Parsed and then rethrown to the caller.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
