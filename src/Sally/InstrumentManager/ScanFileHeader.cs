/*
 * Wraps a single TU32 sweep value as its own record, with value equality and binary read and write
 * like the other scan records. ToBinaryStream and ParseBinaryStream each handle just that one
 * field, so the record's stream form is exactly the TU32's form. Equals decides by that one field,
 * and the operators reuse Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// The Obsolete attribute marks this record as deprecated for new callers. It still reads,
    /// writes and compares its field like the active records.
    /// </summary>
    [Obsolete]
    [Data]
    internal class ScanFileHeader : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ScanFileHeader class
        /// </summary>
        public const UInt16 TypeId = 3588;

        /// <summary>
        /// The only state this record carries; equality and the stream form depend on it alone.
        /// </summary>
        private TU32 scanSweep;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ScanFileHeader()
        {
            // A fresh TU32 makes a default header usable in Equals and ToBinaryStream without
            // first setting ScanSweep.
            scanSweep = new TU32();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="scanSweep">
        /// A measure of TU32 type for byte stream
        /// </param>
        public ScanFileHeader(TU32 scanSweep)
        {
            // The value is stored without validation.
            this.scanSweep = scanSweep;
        }
        #endregion

        /// <summary>
        /// ScanSweep property. 
        /// </summary>
        public TU32 ScanSweep
        {
            get { return scanSweep; }
            set { scanSweep = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3588, which sits between ScanEstimation's 3586 and CoordXyz's 3589 and must
            // not collide with any other record identifier.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A constant hash of 0 keeps hashing consistent with Equals no matter what scanSweep
            // holds.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ScanFileHeader objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // Only an object whose runtime type is exactly ScanFileHeader takes the field
            // comparison; subclasses and other types go to the base comparison.
            if (obj.GetType() == typeof(ScanFileHeader))
            {
                ScanFileHeader d = (ScanFileHeader)obj;
                // With one field, the result is simply whether the two sweep values compare equal.
                if (!this.scanSweep.Equals(d.scanSweep))
                    return (false);
                return (true);
            }
            // Reached only for other runtime types, so the base class rule decides the answer.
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
        public static bool operator ==(ScanFileHeader a, ScanFileHeader b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // A null left side with a non-null right side is unequal; a null right side reaches
            // Equals, which returns false.
            if (System.Object.ReferenceEquals(a, null))
                return (false);
            // Both sides are non-null or only b is null here, and Equals covers both cases.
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
        public static bool operator !=(ScanFileHeader a, ScanFileHeader b)
        {
            // Negates ==, so two null references make != return false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ScanFileHeader .Converts all the values of type ScanFileHeader
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ScanFileHeader should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The header's stream form is the sweep value alone, with nothing added before or
                // after it.
                scanSweep.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ScanFileHeader into values of type ScanFileHeader using binary reader.
        /// after conversion, the converted values is stored into the corresponding ScanFileHeader structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // On success the field holds the value just read; on failure the catch below marks
                // the parse as Failed.
                Globals.UnPack(reader, out scanSweep );
                // Complete is set only when the single read returned normally.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Parsed is set to Failed before rethrowing, so a caller that catches the
                // exception can see this header was not filled.
                throw;
            }
        }
        #endregion

    }

}
