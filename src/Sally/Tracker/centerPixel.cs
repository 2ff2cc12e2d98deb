/*
 * Holds a two-coordinate pixel position as a firmware variable and serializes it as x followed by
 * y. ParseBinaryStream reads the two values in that same order, and Equals compares them pairwise,
 * so the field order in ToBinaryStream, ParseBinaryStream and Equals must stay in step. If a parse
 * throws after x is read, the instance keeps the new x with the old y, and Parsed is set to
 * Failed.
 */
using System;
using System.IO;

namespace Brimeto.Sally.Tracker
{
    [Brimeto.Types.Variable]
    class CenterPixel : Brimeto.Types.Devices.VariableType
    {
        private Brimeto.Types.TD32 x = null;
        private Brimeto.Types.TD32 y = null;

        public const UInt16 VariableId = 0x0502;

        /// <summary>
        /// The default position is x = 375, y = 239, so a new instance compares unequal to one
        /// built from any other pair.
        /// </summary>
        public CenterPixel()
        {
            this.x = new Brimeto.Types.TD32(375f);
            this.y = new Brimeto.Types.TD32(239f);
        }

        /// <summary>
        /// Both references are stored as given, and neither may be null if the instance is later
        /// compared or written.
        /// </summary>
        public CenterPixel(Brimeto.Types.TD32 x, 
                                 Brimeto.Types.TD32 y)
        {
            this.x = x;
            this.y = y;
        }

        public Brimeto.Types.TD32 X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public Brimeto.Types.TD32 Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        public override UInt16 Variable_Id
        {
            get { return CenterPixel.VariableId; }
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
        /// A constant keeps two instances that are equal by field value hashing alike, though every
        /// instance then shares one hash bucket.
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

            if (obj.GetType() == typeof(CenterPixel))
            {
                CenterPixel val = (CenterPixel)obj;

                // Comparison stops at the first mismatch: for (375, 239) against (375, 240), x
                // matches and the y check returns false.
                if (!this.x.Equals((object)val.x)) return false;
                if (!this.y.Equals((object)val.y)) return false;
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// The null test casts to object so that it does not call this overloaded operator again,
        /// which would recurse without end.
        /// </summary>
        public static bool operator ==(CenterPixel a, CenterPixel b)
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

        public static bool operator !=(CenterPixel a, CenterPixel b)
        {
            return !(a == b);
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // x must be written before y to match the read order in ParseBinaryStream.
                this.x.ToBinaryStream(writer);
                this.y.ToBinaryStream(writer);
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
                Brimeto.Types.Globals.UnPack(reader, out this.x);
                Brimeto.Types.Globals.UnPack(reader, out this.y);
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
