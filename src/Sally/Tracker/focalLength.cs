/*
 * Wraps a single TD32 value as a firmware variable with a fixed variable id, category and
 * interface id. The value is the only field written to and read from the binary stream, and
 * equality compares just that value.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tracker
{
    [Brimeto.Types.Variable]
    class FocalLength : Brimeto.Types.Devices.VariableType
    {
        private Brimeto.Types.TD32 value = null;

        public const UInt16 VariableId = 0x0504;

        /// <summary>
        /// This uses the wrapper's parameterless constructor, so the default is whatever TD32
        /// supplies rather than an explicit number as in CenterPixel.
        /// </summary>
        public FocalLength()
        {
            this.value = new Brimeto.Types.TD32();
        }

        /// <summary>
        /// The reference is stored as given and must be non-null for Equals and ToBinaryStream to
        /// work.
        /// </summary>
        public FocalLength(Brimeto.Types.TD32 value)
        {
            this.value = value;
        }

        public Brimeto.Types.TD32 Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public override UInt16 Variable_Id
        {
            get { return FocalLength.VariableId; }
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
        /// A constant hash keeps equal instances hashing alike regardless of the value, and it puts
        /// all instances in one bucket.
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

            // An exact type match is required, so subclasses fall through to base.Equals.
            if (obj.GetType() == typeof(FocalLength))
            {
                FocalLength val = (FocalLength)obj;

                if (!this.value.Equals((object)val.value)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(FocalLength a, FocalLength b)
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

        public static bool operator !=(FocalLength a, FocalLength b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.value.ToBinaryStream(writer);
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
                // Parsed becomes Complete only after the value is read. If the read throws, Parsed
                // becomes Failed and the exception is rethrown.
                Brimeto.Types.Globals.UnPack(reader, out this.value);
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

}
