/*
 * Holds one TBool setting as a firmware variable with a fixed variable id, category and interface
 * id, and moves it to and from a binary stream. ToBinaryStream writes the single field and
 * ParseBinaryStream reads it back from the same position, so the two must change together. Equals
 * compares the wrapped flag, and the == operators reach Equals only after they handle null and
 * same-instance cases.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tracker
{
    [Brimeto.Types.Variable]
    class SfmDirection : Brimeto.Types.Devices.VariableType
    {
        /// <summary>
        /// ParseBinaryStream replaces this reference through an out parameter rather than changing
        /// the existing object, so a reference read earlier through ReverseDirection is not updated
        /// by a parse.
        /// </summary>
        private Brimeto.Types.TBool reverseDirection = null;

        public const UInt16 VariableId = 0x0501;

        public SfmDirection()
        {
            this.reverseDirection = new Brimeto.Types.TBool();
        }

        /// <summary>
        /// The argument is stored as given and must be non-null, because Equals and ToBinaryStream
        /// dereference it.
        /// </summary>
        public SfmDirection(Brimeto.Types.TBool reverseDirection)
        {
            this.reverseDirection = reverseDirection;
        }

        public Brimeto.Types.TBool ReverseDirection
        {
            get { return this.reverseDirection; }
            set { this.reverseDirection = value; }
        }

        public override UInt16 Variable_Id
        {
            get { return SfmDirection.VariableId; }
        }

        public override UInt16 Category
        {
            get { return 1;}
        }

        public override byte Func_InterfaceId
        {
            get { return 5;}
        }

        /// <summary>
        /// A constant hash keeps equal instances hashing alike whatever their field values are, and
        /// it places every instance in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The exact type must match, so a derived type skips the field comparison and falls
            // through to base.Equals.
            if (obj.GetType() == typeof(SfmDirection))
            {
                SfmDirection val = (SfmDirection)obj;

                if (!this.reverseDirection.Equals(val.reverseDirection)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(SfmDirection a, SfmDirection b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }

        public static bool operator !=(SfmDirection a, SfmDirection b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.reverseDirection.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The field is read at the position where ToBinaryStream writes it, and Parsed
                // becomes Complete only after the read succeeds.
                Brimeto.Types.Globals.UnPack(reader, out this.reverseDirection);
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Failed is recorded before the bare throw, which rethrows the original exception
                // with its stack trace intact.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

}
