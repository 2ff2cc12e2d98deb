/*
 * Holds a passkey for joining a secured network as a single TStringW variable. ToBinaryStream
 * writes the string as TStringW encodes it, and ParseBinaryStream unpacks it back into the field.
 * Equality compares the string, and Parsed records the parse result.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the passkey for joining secure networks \n
    /// </summary>
    [Variable]
    internal class Var_WlanPasskey : VariableType
    {
        TStringW key;

        public const ushort VariableId = 64779;

        public Var_WlanPasskey()
        {
            // The field starts as a new TStringW, so a default instance serializes without a null
            // reference.
            this.key = new TStringW();
        }

        /// <summary>
        /// The argument must be non-null, as Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_WlanPasskey(
                    TStringW key)
        {
            this.key = key;
        }

        public TStringW Key
        {
            set { key = value; }
            get { return key; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The same hash is returned for every instance, consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact type match is compared, so a Var_WlanPasskeyNew holding the same key
            // is not equal here.
            if (obj.GetType() == typeof(Var_WlanPasskey))
            {
                Var_WlanPasskey var = (Var_WlanPasskey)obj;

                if (!key.Equals(var.key))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_WlanPasskey a, Var_WlanPasskey b)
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
        public static bool operator !=(Var_WlanPasskey a, Var_WlanPasskey b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The payload is only the key string.
                this.key.ToBinaryStream(writer);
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

                Globals.UnPack<TStringW>(reader, out this.key);
                // Complete follows a successful unpack of the key.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status becomes Failed and the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
