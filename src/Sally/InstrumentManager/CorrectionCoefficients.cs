/*
 * Holds two TD64 fields, c0 and c1, both zero by default, and moves them to and from the
 * instrument's binary stream. ToBinaryStream writes c0 then c1 and ParseBinaryStream reads them in
 * the same order. Equals compares c0 first and then c1, and the == and != operators route through
 * Equals. Parsed records whether the last read completed.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// CorrectionCoefficients Class
    /// </summary>
    [Data]
    internal class CorrectionCoefficients : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for CorrectionCoefficients class
        /// </summary>
        public const UInt16 TypeId = 3596;

        /// <summary>
        /// Two values of one type; only their stream position tells them apart.
        /// </summary>
        private TD64 c0;
        private TD64 c1;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public CorrectionCoefficients()
        {
            // Unlike the other records, which use parameterless TD64 constructors, both fields
            // start from an explicit 0.
            c0 = new TD64(0);
            c1 = new TD64(0);
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="c0">
        /// A measure of TD64 type for byte stream
        /// </param>
        /// <param name="c1">
        /// A measure of TD64 type for byte stream
        /// </param>
        public CorrectionCoefficients(TD64 c0, TD64 c1)
        {
            // The two arguments are stored unchecked.
            this.c0 = c0;
            this.c1 = c1;
        }
        #endregion

        /// <summary>
        /// C0 property. 
        /// </summary>
        public TD64 C0
        {
            get { return c0; }
            set { c0 = value; }
        }

        /// <summary>
        /// C1 property. 
        /// </summary>
        public TD64 C1
        {
            get { return c1; }
            set { c1 = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3596, the last identifier in this record set; it must stay unique.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // Every instance hashes to 0, so hashing agrees with Equals for any values of c0 and
            // c1.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both CorrectionCoefficients objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // Only an exact CorrectionCoefficients takes the field comparison.
            if (obj.GetType() == typeof(CorrectionCoefficients))
            {
                CorrectionCoefficients d = (CorrectionCoefficients)obj;
                // A difference in c0 returns false before c1 is looked at. Two default instances,
                // both holding 0 and 0, compare equal.
                if (!this.c0.Equals(d.c0))
                    return (false);
                if (!this.c1.Equals(d.c1))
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
        public static bool operator ==(CorrectionCoefficients a, CorrectionCoefficients b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only is unequal; a null right side reaches Equals, which returns
            // false.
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
        public static bool operator !=(CorrectionCoefficients a, CorrectionCoefficients b)
        {
            // Negates ==, so two nulls give false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type CorrectionCoefficients .Converts all the values of type CorrectionCoefficients
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type CorrectionCoefficients should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes c0 before c1; reversing this without changing ParseBinaryStream would
                // swap the two values on the next read.
                c0.ToBinaryStream(writer);
                c1.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type CorrectionCoefficients into values of type CorrectionCoefficients using binary reader.
        /// after conversion, the converted values is stored into the corresponding CorrectionCoefficients structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads c0 then c1. If the second read throws, c0 keeps its new value and c1 keeps
                // its old one.
                Globals.UnPack(reader, out c0 );
                Globals.UnPack(reader, out c1 );
                // Complete is set only after both reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Marked Failed before the rethrow, so a caught failure still shows the
                // coefficients are incomplete.
                throw;
            }
        }
        #endregion

    }

}
