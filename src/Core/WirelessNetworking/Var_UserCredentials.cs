/*
 * Holds a network name and a password as one serializable variable, written and read as the name
 * followed by the password. The constructors, properties and equality all work directly on those
 * two fields. ParseBinaryStream must consume bytes in exactly the order ToBinaryStream emits them.
 * Parsing sets Parsed to Complete or Failed, and passes any exception on.
 */
namespace Brimeto.Core.WirelessNetworking
{
    using System;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Core;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Represents the action to join wifi network. \n
    /// </summary>
    [Variable]
    internal class Var_UserCredentials : VariableType
    {
        TStringW name;
        /// <summary>
        /// The password is a TBlob, so it is written in whatever form TBlob produces and compared
        /// through TBlob.Equals.
        /// </summary>
        TBlob password;

        public const ushort VariableId = 64771;

        public Var_UserCredentials()
        {
            this.name = new TStringW();
            this.password = new TBlob();
        }

        /// <summary>
        /// Both arguments must be non-null, since Equals and ToBinaryStream call members on each
        /// field.
        /// </summary>
        public Var_UserCredentials(
                    TStringW name,
                    TBlob password)
        {
            this.name = name;
            this.password = password;
        }

        public TStringW Name
        {
            set { name = value; }
            get { return name; }
        }

        public TBlob Password
        {
            set { password = value; }
            get { return password; }
        }

        public override ushort Variable_Id { get { return VariableId; } }
        public override ushort Category { get { return 16; } }
        public override byte Func_InterfaceId { get { return 253; } }

        //! Auto generated code
        public override int GetHashCode()
        {
            // The value is constant for every instance, so it stays consistent with Equals for any
            // field values.
            return 0;
        }

        //! Auto generated code
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Only an exact type match compares fields. Other types go to base.Equals.
            if (obj.GetType() == typeof(Var_UserCredentials))
            {
                Var_UserCredentials var = (Var_UserCredentials)obj;

                if (!name.Equals(var.name))
                {
                    return false;
                }

                if (!password.Equals(var.password))
                {
                    return false;
                }

                return true;
            }
            return base.Equals(obj);

        }

        //! Auto generated code
        public static bool operator ==(Var_UserCredentials a, Var_UserCredentials b)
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

            // Here a is non-null. Equals returns false when b is null.
            return a.Equals(b);
        }

        //! Auto generated code
        public static bool operator !=(Var_UserCredentials a, Var_UserCredentials b)
        {
            return !(a == b);
        }


        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {

                // The name goes first and the password second. Swapping them would misalign every
                // later parse.
                this.name.ToBinaryStream(writer);
                this.password.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // The exception propagates unchanged. If the password write fails, the name is
                // already in the stream.
                throw;
            }
        }


        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                Globals.UnPack<TStringW>(reader, out this.name);
                Globals.UnPack<TBlob>(reader, out this.password);
                // This is reached only when both fields were read without an exception.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // If the failure comes after the name was read, the new name stays alongside the
                // previous password.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
