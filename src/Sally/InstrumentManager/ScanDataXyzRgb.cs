/*
 * A single point sample made of a CoordXyz followed by a ColorRgb. Each part writes and reads its
 * own fields, so this record's byte layout is the coordinate fields followed by the colour fields.
 * ToBinaryStream and ParseBinaryStream keep that coord-then-color order. Equals delegates to each
 * part's Equals, and the operators reuse Equals. ScanFileDataXyzRgb holds an array of these, so
 * any change here changes that record's stream form as well.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// ScanDataXyzRgb Class
    /// </summary>
    [Data]
    internal class ScanDataXyzRgb : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ScanDataXyzRgb class
        /// </summary>
        public const UInt16 TypeId = 3587;

        /// <summary>
        /// Two nested records, each of which carries its own fields, equality and stream code.
        /// </summary>
        private CoordXyz coord;
        private ColorRgb color;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ScanDataXyzRgb()
        {
            // Builds fresh parts, each of which fills its own fields with fresh instances, so a
            // default sample is complete down to the individual values.
            coord = new CoordXyz();
            color = new ColorRgb();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="coord">
        /// A measure of CoordXyz type which represents the CoordXyz class data structure
        /// </param>
        /// <param name="color">
        /// A measure of ColorRgb type which represents the ColorRgb class data structure
        /// </param>
        public ScanDataXyzRgb(CoordXyz coord, ColorRgb color)
        {
            // The parts are stored unchecked, so the caller supplies both.
            this.coord = coord;
            this.color = color;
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
        /// Color property. 
        /// </summary>
        public ColorRgb Color
        {
            get { return color; }
            set { color = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3587, the identifier just after ScanEstimation's; it must stay unique within
            // the 3586 to 3596 range used here.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A constant 0 keeps the hash consistent with Equals even after Coord or Color is
            // replaced.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ScanDataXyzRgb objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // The exact type test sends subclasses and other types to the base comparison.
            if (obj.GetType() == typeof(ScanDataXyzRgb))
            {
                ScanDataXyzRgb d = (ScanDataXyzRgb)obj;
                // CoordXyz.Equals compares its three fields, so two samples at the same position
                // with different colours pass this check and fail at the colour check.
                if (!this.coord.Equals(d.coord))
                    return (false);
                if (!this.color.Equals(d.color))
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
        public static bool operator ==(ScanDataXyzRgb a, ScanDataXyzRgb b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only is unequal, and Equals rejects a null right side.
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
        public static bool operator !=(ScanDataXyzRgb a, ScanDataXyzRgb b)
        {
            // Negates ==, so a pair of nulls gives false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ScanDataXyzRgb .Converts all the values of type ScanDataXyzRgb
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ScanDataXyzRgb should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Coord must be written before color, matching the read order in
                // ParseBinaryStream; swapping them would misread every sample.
                coord.ToBinaryStream(writer);
                color.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ScanDataXyzRgb into values of type ScanDataXyzRgb using binary reader.
        /// after conversion, the converted values is stored into the corresponding ScanDataXyzRgb structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each UnPack reads a whole nested record, so coord consumes its fields before
                // color starts. If color fails, coord keeps the values just read.
                Globals.UnPack(reader, out coord );
                Globals.UnPack(reader, out color );
                // Complete is set only after both nested reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // The nested failure has already marked that part Failed; this record is marked
                // Failed too before the same exception moves on.
                throw;
            }
        }
        #endregion

    }

}
