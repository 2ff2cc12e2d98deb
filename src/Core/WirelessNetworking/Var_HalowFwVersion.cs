/*
 * Holds a firmware version string as a single TStringA variable. ToBinaryStream writes that string
 * and ParseBinaryStream unpacks one TStringA back. The string type here is TStringA, while the
 * name, port and passkey variables use TStringW, so the encodings differ. Equality compares the
 * string.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the HaLow firmware version. \n
    /// </summary>
    [Variable]
    internal class Var_HalowFwVersion : VariableType
    {
        TStringA version;

        public const ushort VariableId = 64781;

        public Var_HalowFwVersion()
        {
            // The field starts as a new TStringA, so a default instance serializes without a null
            // reference.
            this.version = new TStringA();
        }

        /// <summary>
        /// The argument must be non-null, because Equals and ToBinaryStream call members on it.
        /// </summary>
        public Var_HalowFwVersion(
                    TStringA version)
        {
            this.version = version;
        }

        public TStringA Version
        {
            set { version = value; }
            get { return version; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        /// <summary>
        /// The category is 16, as with the other HaLow variables.
        /// </summary>
        public override ushort Category { get { return 16; } }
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

            if (obj.GetType() == typeof(Var_HalowFwVersion))
            {
                Var_HalowFwVersion var = (Var_HalowFwVersion)obj;

                // Equality is decided by TStringA.Equals.
                if (!version.Equals(var.version))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_HalowFwVersion a, Var_HalowFwVersion b)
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
        public static bool operator !=(Var_HalowFwVersion a, Var_HalowFwVersion b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The version string is the entire payload.
                this.version.ToBinaryStream(writer);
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

                // This must read a TStringA, matching ToBinaryStream; reading it as a TStringW
                // would misread the bytes.
                Globals.UnPack<TStringA>(reader, out this.version);
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded and the exception propagates.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
