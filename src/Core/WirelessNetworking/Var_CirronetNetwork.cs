/*
 * Carries a legacy radio network setting as a network number followed by a lockout key.
 * ToBinaryStream writes the two values in that order through their own serializers, and
 * ParseBinaryStream unpacks them in the same order. Equals compares both fields, and the operators
 * delegate to it. The parse outcome is left in Parsed.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the number for Cirronet 925 network. \n
    /// </summary>
    [Variable]
    internal class Var_CirronetNetwork : VariableType
    {
        /// <summary>
        /// The network number is a TS8, while lockoutKey is a TU8; each is written with its own
        /// type's encoding.
        /// </summary>
        TS8 networkNumber;
        TU8 lockoutKey;

        public const ushort VariableId = 64774;

        public Var_CirronetNetwork()
        {
            // Both fields start as freshly constructed values, not null.
            this.networkNumber = new TS8();
            this.lockoutKey = new TU8();
        }

        /// <summary>
        /// The arguments must be non-null, as Equals and ToBinaryStream call members on each.
        /// </summary>
        public Var_CirronetNetwork(
                    TS8 networkNumber,
                    TU8 lockoutKey)
        {
            this.networkNumber = networkNumber;
            this.lockoutKey = lockoutKey;
        }

        public TS8 NetworkNumber
        {
            set { networkNumber = value; }
            get { return networkNumber; }
        }

        public TU8 LockoutKey
        {
            set { lockoutKey = value; }
            get { return lockoutKey; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 16, unlike Var_CirronetAdapter, which uses 2.
        /// </summary>
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The value is constant for all instances, so it is consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact type match is compared field by field.
            if (obj.GetType() == typeof(Var_CirronetNetwork))
            {
                Var_CirronetNetwork var = (Var_CirronetNetwork)obj;

                if (!networkNumber.Equals(var.networkNumber))
                {
                    return false;
                }

                if (!lockoutKey.Equals(var.lockoutKey))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_CirronetNetwork a, Var_CirronetNetwork b)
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

            // Here a is non-null. Equals rejects a null b.
            return a.Equals(b);
        }

        //! Auto generated code
        public static bool operator !=(Var_CirronetNetwork a, Var_CirronetNetwork b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The network number precedes the lockout key, and the parse below depends on that
                // order.
                this.networkNumber.ToBinaryStream(writer);
                this.lockoutKey.ToBinaryStream(writer);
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

                Globals.UnPack<TS8>(reader, out this.networkNumber);
                Globals.UnPack<TU8>(reader, out this.lockoutKey);
                // Complete is set only once both values are unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If only the key fails, the new network number stays in place.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
