/*
 * Holds three TD32 fields named x, y and z and moves them to and from the instrument's binary
 * stream. It is the position part of both kinds of point sample, so its write and read order is
 * embedded in their stream layouts too. ToBinaryStream writes x, y, z and ParseBinaryStream reads
 * them in the same order. Equals compares the fields in that order, and both point sample records
 * call it when comparing their own coord fields.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// CoordXyz Class
    /// </summary>
    [Data]
    internal class CoordXyz : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for CoordXyz class
        /// </summary>
        public const UInt16 TypeId = 3589;

        /// <summary>
        /// Three values of one type; their order in the stream is set by ToBinaryStream and
        /// ParseBinaryStream, which must agree.
        /// </summary>
        private TD32 x;
        private TD32 y;
        private TD32 z;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public CoordXyz()
        {
            // Non-null defaults matter here because the point sample records build a CoordXyz in
            // their own default constructors and compare or write it straight away.
            x = new TD32();
            y = new TD32();
            z = new TD32();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="x">
        /// A measure of TD32 type for byte stream
        /// </param>
        /// <param name="y">
        /// A measure of TD32 type for byte stream
        /// </param>
        /// <param name="z">
        /// A measure of TD32 type for byte stream
        /// </param>
        public CoordXyz(TD32 x, TD32 y, TD32 z)
        {
            // The three arguments are stored as given, with no checks on their values.
            this.x = x;
            this.y = y;
            this.z = z;
        }
        #endregion

        /// <summary>
        /// X property. 
        /// </summary>
        public TD32 X
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Y property. 
        /// </summary>
        public TD32 Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Z property. 
        /// </summary>
        public TD32 Z
        {
            get { return z; }
            set { z = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3589, one of the consecutive identifiers 3586 to 3596 used by this set of
            // records; the value must stay unique among them.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // All instances hash to 0, so hashing agrees with Equals even though every field is
            // settable.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both CoordXyz objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // The exact type test means a subclass instance is never compared field by field here.
            if (obj.GetType() == typeof(CoordXyz))
            {
                CoordXyz d = (CoordXyz)obj;
                // The first differing field ends the comparison. Two values equal in x and y but
                // not in z pass two checks and return false at the third.
                if (!this.x.Equals(d.x))
                    return (false);
                if (!this.y.Equals(d.y))
                    return (false);
                if (!this.z.Equals(d.z))
                    return (false);
                return (true);
            }
            // Any other runtime type is left to the base class comparison.
            return (base.Equals(obj));
        }

        /// <summary>
        /// Equality operator. 
        /// Compares data in both structures and returns true if all elements match. 
        /// Unitialized elements should not be compared as they will generate invalid results.
        /// </summary>
        /// <param name="a">Left instance</param>
        /// <param name="b">Right instance</param>
        /// <returns>True/False if a equal b</returns>
        public static bool operator ==(CoordXyz a, CoordXyz b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only gives false; a null b reaches Equals, which returns false.
            if (System.Object.ReferenceEquals(a, null))
                return (false);
            return (a.Equals(b));
        }

        /// <summary>
        /// Inequality operator.
        /// Compares data elements of both structures and returns true if any of the elements are not equal.
        /// Any unitialized elements should not be compared as they will generate invalid results.
        /// </summary>
        /// <param name="a">Left instance</param>
        /// <param name="b">Right instance</param>
        /// <returns>True/False if a not equal b</returns>
        public static bool operator !=(CoordXyz a, CoordXyz b)
        {
            // Inverts ==, so null on both sides gives false here.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type CoordXyz .Converts all the values of type CoordXyz
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type CoordXyz should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The write order x, y, z also fixes the first part of every point sample record's
                // bytes, since those records write their coord first.
                x.ToBinaryStream(writer);
                y.ToBinaryStream(writer);
                z.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type CoordXyz into values of type CoordXyz using binary reader.
        /// after conversion, the converted values is stored into the corresponding CoordXyz structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads must follow the same x, y, z order. If an UnPack throws, the fields read
                // before it keep their new values.
                Globals.UnPack(reader, out x );
                Globals.UnPack(reader, out y );
                Globals.UnPack(reader, out z );
                // Marked Complete only after all three reads succeed, and this happens before the
                // point sample record reads its next field.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // The Failed status is set before rethrowing. The exception also leaves the
                // enclosing point sample's parse, which then marks itself Failed.
                throw;
            }
        }
        #endregion

    }

}
