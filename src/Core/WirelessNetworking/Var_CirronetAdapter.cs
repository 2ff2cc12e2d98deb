/*
 * Holds the COM port name of a legacy radio adapter as a single TStringW. ToBinaryStream writes
 * just that string, and ParseBinaryStream unpacks one TStringW back into the field. Equality
 * compares the string through TStringW.Equals.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the COM port name for Cironet 925 adapter. \n
    /// </summary>
    [Variable]
    internal class Var_CirronetAdapter : VariableType
    {
        TStringW comPortName;

        public const ushort VariableId = 64775;

        public Var_CirronetAdapter()
        {
            // The field starts as a new TStringW, so a default instance still serializes without a
            // null reference.
            this.comPortName = new TStringW();
        }

        /// <summary>
        /// The argument must be non-null, because Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_CirronetAdapter(
                    TStringW comPortName)
        {
            this.comPortName = comPortName;
        }

        public TStringW ComPortName
        {
            set { comPortName = value; }
            get { return comPortName; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 2, shared with Var_ActiveAdapter and Var_AllowedChannels, rather than
        /// the 16 used by Var_CirronetNetwork.
        /// </summary>
        public override ushort Category { get { return 2; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // Every instance returns the same value, keeping the hash consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any other type, including a subclass, falls through to base.Equals.
            if (obj.GetType() == typeof(Var_CirronetAdapter))
            {
                Var_CirronetAdapter var = (Var_CirronetAdapter)obj;

                if (!comPortName.Equals(var.comPortName))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_CirronetAdapter a, Var_CirronetAdapter b)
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
        public static bool operator !=(Var_CirronetAdapter a, Var_CirronetAdapter b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The payload is the string's own encoding and nothing more.
                this.comPortName.ToBinaryStream(writer);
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

                // This reads one TStringW, as many bytes as that type's format needs.
                Globals.UnPack<TStringW>(reader, out this.comPortName);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status is recorded as Failed before the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
