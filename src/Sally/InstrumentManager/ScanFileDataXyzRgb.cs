/*
 * Wraps a TArray of ScanDataXyzRgb samples as one record with value equality and binary read and
 * write. The array writes and reads itself, so this record's stream form is exactly the TArray
 * form of its samples. The Data property exposes the samples as a plain array through TArray's
 * explicit conversions. Equals rests entirely on TArray's own Equals.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// ScanFileDataXyzRgb Class
    /// </summary>
    [Data]
    internal class ScanFileDataXyzRgb : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ScanFileDataXyzRgb class
        /// </summary>
        public const UInt16 TypeId = 3591;

        /// <summary>
        /// The only state held here; every sample passes through this one TArray.
        /// </summary>
        private TArray<ScanDataXyzRgb> data;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ScanFileDataXyzRgb()
        {
            // Starts with a fresh TArray, so ToBinaryStream and Equals work even if no samples are
            // set.
            data = new TArray<ScanDataXyzRgb>();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="data">
        /// A measure of TArray<ScanDataXyzRgb> type which represents the TArray<ScanDataXyzRgb> class data structure
        /// </param>
        public ScanFileDataXyzRgb(TArray<ScanDataXyzRgb> data)
        {
            // The array is stored without validation.
            this.data = data;
        }
        #endregion

        /// <summary>
        /// Data property. 
        /// </summary>
        public ScanDataXyzRgb[] Data
        {
            // Getting and setting both go through TArray's explicit conversion operators, and the
            // setter replaces the whole field rather than editing elements.
            get { return (ScanDataXyzRgb[])data; }
            set { data = (TArray<ScanDataXyzRgb>)value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3591; 3587 is taken by the single sample type this array holds.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A constant 0 keeps hashing consistent with Equals no matter how many samples are
            // held.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ScanFileDataXyzRgb objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // The exact type test means subclasses fall through to the base comparison.
            if (obj.GetType() == typeof(ScanFileDataXyzRgb))
            {
                ScanFileDataXyzRgb d = (ScanFileDataXyzRgb)obj;
                // Whether two sample sets count as equal is decided wholly by TArray's Equals.
                if (!this.data.Equals(d.data))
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
        public static bool operator ==(ScanFileDataXyzRgb a, ScanFileDataXyzRgb b)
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
        public static bool operator !=(ScanFileDataXyzRgb a, ScanFileDataXyzRgb b)
        {
            // Negates ==, so two nulls make != false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ScanFileDataXyzRgb .Converts all the values of type ScanFileDataXyzRgb
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ScanFileDataXyzRgb should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The TArray writes itself, including whatever it writes for each ScanDataXyzRgb.
                data.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ScanFileDataXyzRgb into values of type ScanFileDataXyzRgb using binary reader.
        /// after conversion, the converted values is stored into the corresponding ScanFileDataXyzRgb structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // UnPack fills the whole array from the reader; the parse is Complete only if this
                // single call returns normally.
                Globals.UnPack(reader, out data );
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Marked Failed before the rethrow, so a caught failure still shows the sample set
                // was not fully read.
                throw;
            }
        }
        #endregion

    }

}
