/*
 * Wraps a TArray of ScanDataXyzLuminance samples as one record with value equality and binary read
 * and write. It mirrors ScanFileDataXyzRgb for the luminance sample type. The array writes and
 * reads itself, so the stream form is exactly the TArray form. The Data property converts between
 * the TArray field and a plain array, and Equals relies on TArray's own comparison.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// ScanFileDataXyzLuminance Class
    /// </summary>
    [Data]
    internal class ScanFileDataXyzLuminance : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for ScanFileDataXyzLuminance class
        /// </summary>
        public const UInt16 TypeId = 3593;

        /// <summary>
        /// The only state; all luminance samples pass through this TArray.
        /// </summary>
        private TArray<ScanDataXyzLuminance> data;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public ScanFileDataXyzLuminance()
        {
            // A fresh TArray lets a default record be compared or written without first setting
            // Data.
            data = new TArray<ScanDataXyzLuminance>();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="data">
        /// A measure of TArray<ScanDataXyzLuminance> type which represents the TArray<ScanDataXyzLuminance> class data structure
        /// </param>
        public ScanFileDataXyzLuminance(TArray<ScanDataXyzLuminance> data)
        {
            // The array is stored without validation.
            this.data = data;
        }
        #endregion

        /// <summary>
        /// Data property. 
        /// </summary>
        public ScanDataXyzLuminance[] Data
        {
            // Both directions use TArray's explicit conversion operators. Setting Data swaps in a
            // new TArray rather than changing the existing one.
            get { return (ScanDataXyzLuminance[])data; }
            set { data = (TArray<ScanDataXyzLuminance>)value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3593, the identifier just after the luminance sample type's 3592.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // Every instance hashes to 0, which stays consistent with Equals whatever the array
            // holds.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both ScanFileDataXyzLuminance objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // The exact type test sends subclasses and other types to the base comparison.
            if (obj.GetType() == typeof(ScanFileDataXyzLuminance))
            {
                ScanFileDataXyzLuminance d = (ScanFileDataXyzLuminance)obj;
                // Equality of the sample sets is decided wholly by TArray's Equals.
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
        public static bool operator ==(ScanFileDataXyzLuminance a, ScanFileDataXyzLuminance b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only is unequal; Equals rejects a null right side.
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
        public static bool operator !=(ScanFileDataXyzLuminance a, ScanFileDataXyzLuminance b)
        {
            // Negates ==, so two null references give false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type ScanFileDataXyzLuminance .Converts all the values of type ScanFileDataXyzLuminance
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type ScanFileDataXyzLuminance should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The TArray writes itself, each element using ScanDataXyzLuminance's
                // coord-then-luminance layout.
                data.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type ScanFileDataXyzLuminance into values of type ScanFileDataXyzLuminance using binary reader.
        /// after conversion, the converted values is stored into the corresponding ScanFileDataXyzLuminance structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // One UnPack fills the whole array, and the record is Complete only if it returns
                // normally.
                Globals.UnPack(reader, out data );
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Marked Failed before the rethrow, so callers can tell a partial read from a
                // finished one.
                throw;
            }
        }
        #endregion

    }

}
