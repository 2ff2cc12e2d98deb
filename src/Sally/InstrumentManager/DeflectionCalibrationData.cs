/*
 * Holds three TD64 tables: facet angles, deflection along and deflection across. Each table writes
 * and reads itself as a TArray. ToBinaryStream writes the three tables one after another and
 * ParseBinaryStream reads them in the same order, so the reader reaches the second table only
 * after the first is consumed. Equals compares each table through TArray's Equals, and the
 * operators reuse Equals. Nothing here requires the three tables to have the same length.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// DeflectionCalibrationData Class
    /// </summary>
    [Data]
    internal class DeflectionCalibrationData : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for DeflectionCalibrationData class
        /// </summary>
        public const UInt16 TypeId = 3595;

        /// <summary>
        /// Three separate arrays whose order in the stream, not their names, decides which values
        /// land where.
        /// </summary>
        private TArray<TD64> facetAngles;
        private TArray<TD64> deflectionAlong;
        private TArray<TD64> deflectionAcross;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public DeflectionCalibrationData()
        {
            // Each table starts as a fresh, separate TArray, so a default record can be written or
            // compared without setup.
            facetAngles = new TArray<TD64>();
            deflectionAlong = new TArray<TD64>();
            deflectionAcross = new TArray<TD64>();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="facetAngles">
        /// A measure of TArray<TD64> type which represents the TArray<TD64> class data structure
        /// </param>
        /// <param name="deflectionAlong">
        /// A measure of TArray<TD64> type which represents the TArray<TD64> class data structure
        /// </param>
        /// <param name="deflectionAcross">
        /// A measure of TArray<TD64> type which represents the TArray<TD64> class data structure
        /// </param>
        public DeflectionCalibrationData(TArray<TD64> facetAngles, TArray<TD64> deflectionAlong, TArray<TD64> deflectionAcross)
        {
            // The tables are stored as given; their lengths are not compared with each other.
            this.facetAngles = facetAngles;
            this.deflectionAlong = deflectionAlong;
            this.deflectionAcross = deflectionAcross;
        }
        #endregion

        /// <summary>
        /// FacetAngles property. 
        /// </summary>
        public TD64[] FacetAngles
        {
            // Each property converts through TArray's explicit operators, and the setter replaces
            // the whole table.
            get { return (TD64[])facetAngles; }
            set { facetAngles = (TArray<TD64>)value; }
        }

        /// <summary>
        /// DeflectionAlong property. 
        /// </summary>
        public TD64[] DeflectionAlong
        {
            get { return (TD64[])deflectionAlong; }
            set { deflectionAlong = (TArray<TD64>)value; }
        }

        /// <summary>
        /// DeflectionAcross property. 
        /// </summary>
        public TD64[] DeflectionAcross
        {
            get { return (TD64[])deflectionAcross; }
            set { deflectionAcross = (TArray<TD64>)value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3595, the second-to-last identifier in this record set.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A constant 0 hash keeps hashing consistent with Equals even when the tables are
            // replaced.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both DeflectionCalibrationData objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // The exact type test sends subclasses and other types to the base comparison.
            if (obj.GetType() == typeof(DeflectionCalibrationData))
            {
                DeflectionCalibrationData d = (DeflectionCalibrationData)obj;
                // Each table comparison is TArray's Equals, and the first table that differs ends
                // the check with false.
                if (!this.facetAngles.Equals(d.facetAngles))
                    return (false);
                if (!this.deflectionAlong.Equals(d.deflectionAlong))
                    return (false);
                if (!this.deflectionAcross.Equals(d.deflectionAcross))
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
        public static bool operator ==(DeflectionCalibrationData a, DeflectionCalibrationData b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only is unequal; Equals handles a null right side.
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
        public static bool operator !=(DeflectionCalibrationData a, DeflectionCalibrationData b)
        {
            // The negation of ==, so two nulls make != false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type DeflectionCalibrationData .Converts all the values of type DeflectionCalibrationData
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type DeflectionCalibrationData should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Table order is facetAngles, deflectionAlong, deflectionAcross; ParseBinaryStream
                // depends on this order.
                facetAngles.ToBinaryStream(writer);
                deflectionAlong.ToBinaryStream(writer);
                deflectionAcross.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type DeflectionCalibrationData into values of type DeflectionCalibrationData using binary reader.
        /// after conversion, the converted values is stored into the corresponding DeflectionCalibrationData structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Each UnPack consumes one whole table before the next starts. A failure on a
                // later table leaves earlier tables already replaced.
                Globals.UnPack(reader, out facetAngles );
                Globals.UnPack(reader, out deflectionAlong );
                Globals.UnPack(reader, out deflectionAcross );
                // Complete is set only after all three tables are read.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Marked Failed, then rethrown, so the record is known to hold a partial read.
                throw;
            }
        }
        #endregion

    }

}
