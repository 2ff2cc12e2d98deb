/*
 * Holds three TU8 fields named r, g and b and moves them to and from the instrument's binary
 * stream. ScanDataXyzRgb writes and reads it right after its CoordXyz, so this layout is part of
 * that record's layout. ToBinaryStream writes r, g, b and ParseBinaryStream reads them in the same
 * order. Equals compares the three fields one by one, and the == and != operators route through
 * it.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// ColorRgb Class
    /// </summary>
    [Data]
    internal class ColorRgb : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ColorRgb class
        /// </summary>
        public const UInt16 TypeId = 3590;

        /// <summary>
        /// Three single-type fields whose order in ToBinaryStream and ParseBinaryStream fixes the
        /// byte layout.
        /// </summary>
        private TU8 r;
        private TU8 g;
        private TU8 b;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ColorRgb()
        {
            // Each field gets a fresh TU8, so a default instance is never missing a field when
            // compared or written.
            r = new TU8();
            g = new TU8();
            b = new TU8();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="r">
        /// A measure of TU8 type for byte stream
        /// </param>
        /// <param name="g">
        /// A measure of TU8 type for byte stream
        /// </param>
        /// <param name="b">
        /// A measure of TU8 type for byte stream
        /// </param>
        public ColorRgb(TU8 r, TU8 g, TU8 b)
        {
            // The arguments are stored unchecked, so any TU8 value is accepted.
            this.r = r;
            this.g = g;
            this.b = b;
        }
        #endregion

        /// <summary>
        /// R property. 
        /// </summary>
        public TU8 R
        {
            get { return r; }
            set { r = value; }
        }

        /// <summary>
        /// G property. 
        /// </summary>
        public TU8 G
        {
            get { return g; }
            set { g = value; }
        }

        /// <summary>
        /// B property. 
        /// </summary>
        public TU8 B
        {
            get { return b; }
            set { b = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3590; the identifiers in this set run from 3586 to 3596 and must not repeat.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A fixed hash of 0 stays consistent with Equals whatever r, g and b hold.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ColorRgb objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // Only an exact ColorRgb gets the field comparison below.
            if (obj.GetType() == typeof(ColorRgb))
            {
                ColorRgb d = (ColorRgb)obj;
                // Stops at the first mismatch. With equal r and g but different b, the third check
                // returns false.
                if (!this.r.Equals(d.r))
                    return (false);
                if (!this.g.Equals(d.g))
                    return (false);
                if (!this.b.Equals(d.b))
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
        public static bool operator ==(ColorRgb a, ColorRgb b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only is unequal; a null right side reaches Equals, which rejects
            // it.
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
        public static bool operator !=(ColorRgb a, ColorRgb b)
        {
            // The negation of ==, so two nulls give false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ColorRgb .Converts all the values of type ColorRgb
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ColorRgb should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The write order is r, g, b, which must mirror the read order in
                // ParseBinaryStream.
                r.ToBinaryStream(writer);
                g.ToBinaryStream(writer);
                b.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ColorRgb into values of type ColorRgb using binary reader.
        /// after conversion, the converted values is stored into the corresponding ColorRgb structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads the same r, g, b order. A failure leaves earlier fields holding new values
                // and later ones holding old values.
                Globals.UnPack(reader, out r );
                Globals.UnPack(reader, out g );
                Globals.UnPack(reader, out b );
                // Complete is set only after all three reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Marks the parse Failed and rethrows, so the enclosing ScanDataXyzRgb parse also
                // ends in its catch.
                throw;
            }
        }
        #endregion

    }

}
