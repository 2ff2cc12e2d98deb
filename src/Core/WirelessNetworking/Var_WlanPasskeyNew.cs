/*
 * Holds a passkey for joining a secured network as a single TStringW variable, with the same
 * fields and the same payload layout as Var_WlanPasskey. Only VariableId differs, so the id alone
 * tells the two types apart. ToBinaryStream writes the key string, ParseBinaryStream unpacks it,
 * and Parsed records the result.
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
    internal class Var_WlanPasskeyNew : VariableType
    {
        TStringW key;

        public const ushort VariableId = 64782;

        public Var_WlanPasskeyNew()
        {
            // The field starts as a new TStringW, so a default instance can be serialized.
            this.key = new TStringW();
        }

        /// <summary>
        /// The argument must be non-null, since Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_WlanPasskeyNew(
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
            // The value is constant for every instance, consistent with Equals.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // An exact type match is required, so a Var_WlanPasskey with the same key is not equal
            // to this one.
            if (obj.GetType() == typeof(Var_WlanPasskeyNew))
            {
                Var_WlanPasskeyNew var = (Var_WlanPasskeyNew)obj;

                if (!key.Equals(var.key))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_WlanPasskeyNew a, Var_WlanPasskeyNew b)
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
        public static bool operator !=(Var_WlanPasskeyNew a, Var_WlanPasskeyNew b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The key string is written alone, identical in form to Var_WlanPasskey.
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
                // Complete is set only after the key is unpacked.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // The status becomes Failed before the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
