/*
 * A single point sample made of a CoordXyz followed by one TU8 luminance value. It follows the
 * same pattern as ScanDataXyzRgb, with a single byte-sized value in place of the ColorRgb.
 * ToBinaryStream writes coord then luminance, and ParseBinaryStream reads them in that order.
 * Equals compares coord through CoordXyz.Equals and then luminance, and the operators reuse
 * Equals. ScanFileDataXyzLuminance holds an array of these, so its stream form depends on this
 * layout.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// ScanDataXyzLuminance Class
    /// </summary>
    [Data]
    internal class ScanDataXyzLuminance : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ScanDataXyzLuminance class
        /// </summary>
        public const UInt16 TypeId = 3592;

        /// <summary>
        /// A nested record and a plain value. Coord comes first in the stream and luminance last.
        /// </summary>
        private CoordXyz coord;
        private TU8 luminance;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ScanDataXyzLuminance()
        {
            // Fresh parts make a default sample complete, so it can be compared or written without
            // setup.
            coord = new CoordXyz();
            luminance = new TU8();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="coord">
        /// A measure of CoordXyz type which represents the CoordXyz class data structure
        /// </param>
        /// <param name="luminance">
        /// A measure of TU8 type for byte stream
        /// </param>
        public ScanDataXyzLuminance(CoordXyz coord, TU8 luminance)
        {
            // Both arguments are stored unchecked.
            this.coord = coord;
            this.luminance = luminance;
        }
        #endregion

        /// <summary>
        /// Coord property. 
        /// </summary>
        public CoordXyz Coord
        {
            get { return coord; }
            set { coord = value; }
        }

        /// <summary>
        /// Luminance property. 
        /// </summary>
        public TU8 Luminance
        {
            get { return luminance; }
            set { luminance = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3592, distinct from 3587 used by the colour sample, so the two sample kinds
            // stay apart.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A constant 0 hash keeps hashing consistent with Equals for every instance.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ScanDataXyzLuminance objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // Only an exact ScanDataXyzLuminance takes the field comparison.
            if (obj.GetType() == typeof(ScanDataXyzLuminance))
            {
                ScanDataXyzLuminance d = (ScanDataXyzLuminance)obj;
                // Coord is checked first. Two samples at the same position with luminance values
                // 10 and 12 pass this check and fail the next one.
                if (!this.coord.Equals(d.coord))
                    return (false);
                if (!this.luminance.Equals(d.luminance))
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
        public static bool operator ==(ScanDataXyzLuminance a, ScanDataXyzLuminance b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // A null left side with a non-null right side is unequal; a null right side is
            // rejected by Equals.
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
        public static bool operator !=(ScanDataXyzLuminance a, ScanDataXyzLuminance b)
        {
            // The negation of ==, so two nulls give false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ScanDataXyzLuminance .Converts all the values of type ScanDataXyzLuminance
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ScanDataXyzLuminance should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes the coordinate fields first and then the single luminance value, the
                // order ParseBinaryStream expects.
                coord.ToBinaryStream(writer);
                luminance.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ScanDataXyzLuminance into values of type ScanDataXyzLuminance using binary reader.
        /// after conversion, the converted values is stored into the corresponding ScanDataXyzLuminance structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Coord is read in full before luminance. If luminance fails, coord keeps what was
                // just read.
                Globals.UnPack(reader, out coord );
                Globals.UnPack(reader, out luminance );
                // Complete is set only after both reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Set to Failed, then rethrown to the enclosing array parse.
                throw;
            }
        }
        #endregion

    }

}
