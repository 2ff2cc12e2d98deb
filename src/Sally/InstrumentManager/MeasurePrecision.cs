/*
 * Carries four TD64 precision values: horizontal and vertical angle precision, and distance
 * precision as a fixed part and a ppm part. It reads and writes them on the instrument's binary
 * stream. ToBinaryStream writes the four in a fixed order and ParseBinaryStream reads them back in
 * the same order. Equals compares each field with its counterpart, and the == and != operators are
 * built on Equals. The Parsed status shows whether the last read finished.
 */
using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Sally.InstrumentManager
{
    /// <summary>
    /// MeasurePrecision Class
    /// </summary>
    [Data]
    internal class MeasurePrecision : DeviceValueType
    {
        /// <summary>
        /// Data type identifier for MeasurePrecision class
        /// </summary>
        public const UInt16 TypeId = 3594;

        /// <summary>
        /// The four values share one type, so nothing in the stream tells them apart; only their
        /// position does. Reordering the write or read code would silently swap values.
        /// </summary>
        private TD64 haPrecisionInRadians;
        private TD64 vaPrecisionInRadians;
        private TD64 edmPrecisionInMeter;
        private TD64 edmPrecisionInPpm;
        #region Constructors
        /// <summary>
        /// Consructor used to initilize the new object
        /// </summary>
        public MeasurePrecision()
        {
            // Fresh TD64 instances give a default record four usable fields without going through
            // the parameterised constructor.
            haPrecisionInRadians = new TD64();
            vaPrecisionInRadians = new TD64();
            edmPrecisionInMeter = new TD64();
            edmPrecisionInPpm = new TD64();
        }
        /// <summary>
        /// Parametrized constructor used to initilize the new object
        /// </summary>
        /// <param name="haPrecisionInRadians">
        /// A measure of TD64 type for byte stream
        /// </param>
        /// <param name="vaPrecisionInRadians">
        /// A measure of TD64 type for byte stream
        /// </param>
        /// <param name="edmPrecisionInMeter">
        /// A measure of TD64 type for byte stream
        /// </param>
        /// <param name="edmPrecisionInPpm">
        /// A measure of TD64 type for byte stream
        /// </param>
        public MeasurePrecision(TD64 haPrecisionInRadians, TD64 vaPrecisionInRadians, TD64 edmPrecisionInMeter, TD64 edmPrecisionInPpm)
        {
            // The values are stored as given; nothing checks their signs or ranges.
            this.haPrecisionInRadians = haPrecisionInRadians;
            this.vaPrecisionInRadians = vaPrecisionInRadians;
            this.edmPrecisionInMeter = edmPrecisionInMeter;
            this.edmPrecisionInPpm = edmPrecisionInPpm;
        }
        #endregion

        /// <summary>
        /// HaPrecisionInRadians property. 
        /// </summary>
        public TD64 HaPrecisionInRadians
        {
            get { return haPrecisionInRadians; }
            set { haPrecisionInRadians = value; }
        }

        /// <summary>
        /// VaPrecisionInRadians property. 
        /// </summary>
        public TD64 VaPrecisionInRadians
        {
            get { return vaPrecisionInRadians; }
            set { vaPrecisionInRadians = value; }
        }

        /// <summary>
        /// EdmPrecisionInMeter property. 
        /// </summary>
        public TD64 EdmPrecisionInMeter
        {
            get { return edmPrecisionInMeter; }
            set { edmPrecisionInMeter = value; }
        }

        /// <summary>
        /// EdmPrecisionInPpm property. 
        /// </summary>
        public TD64 EdmPrecisionInPpm
        {
            get { return edmPrecisionInPpm; }
            set { edmPrecisionInPpm = value; }
        }

        #region Methods
        /// <summary>
        /// Returns Data type identifier
        /// </summary>
        public override UInt16 Type_Id
        {
            // Returns 3594, unique among the 3586 to 3596 identifiers of this record set.
            get { return TypeId; }
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // A fixed 0 hash stays consistent with Equals whatever the precision values are.
            return 0;
        }

        /// <summary>
        /// Specifies whether this object contains the same data as the specified object.
        /// </summary>
        /// <param name="obj">The object to compare</param>
        /// <returns>True if both MeasurePrecision objects have the same data otherwise false.</returns>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return (false);
            // Only an exact MeasurePrecision is compared field by field.
            if (obj.GetType() == typeof(MeasurePrecision))
            {
                MeasurePrecision d = (MeasurePrecision)obj;
                // Compares in stream order and stops at the first difference. Two records equal
                // except for edmPrecisionInPpm pass three checks and fail the fourth.
                if (!this.haPrecisionInRadians.Equals(d.haPrecisionInRadians))
                    return (false);
                if (!this.vaPrecisionInRadians.Equals(d.vaPrecisionInRadians))
                    return (false);
                if (!this.edmPrecisionInMeter.Equals(d.edmPrecisionInMeter))
                    return (false);
                if (!this.edmPrecisionInPpm.Equals(d.edmPrecisionInPpm))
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
        public static bool operator ==(MeasurePrecision a, MeasurePrecision b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, null) && System.Object.ReferenceEquals(b, null))
                return (true);
            // Null on the left only is unequal; Equals returns false for a null right side.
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
        public static bool operator !=(MeasurePrecision a, MeasurePrecision b)
        {
            // Negates ==, so two nulls give false.
            return (!(a == b));
        }

        /// <summary>
        /// Write the byte stream of type MeasurePrecision .Converts all the values of type MeasurePrecision
        /// into a byte stream using a binary writer
        /// and stores the byte stream into the value of type BinaryWriter that is passed as an input.
        /// </summary>
        /// <param name="writer">A value of type BinaryWriter, which contains a pointer to the memory location
        /// where the values of type MeasurePrecision should be stored.
        /// </param>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The fixed order is both angle values, then the metre value, then the ppm value;
                // reads must follow the same order.
                haPrecisionInRadians.ToBinaryStream(writer);
                vaPrecisionInRadians.ToBinaryStream(writer);
                edmPrecisionInMeter.ToBinaryStream(writer);
                edmPrecisionInPpm.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                // No persist now... throw again
                throw;
            }
        }
        /// <summary>
        /// Converts the given byte stream of type MeasurePrecision into values of type MeasurePrecision using binary reader.
        /// after conversion, the converted values is stored into the corresponding MeasurePrecision structure members using the corresponding data type.
        /// Count is the number of bytes to read from the binary reader stream. 
        /// A value that specifies the amount of data to return. This value can be zero.
        /// </summary>
        /// <param name="reader">Specified binary reader to be read</param>
        /// <param name="count">A value that specifies the amount of data to return. This value can be zero.</param>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Reads in the same order as the writes. If one throws, earlier fields keep the
                // new values and later ones keep the old.
                Globals.UnPack(reader, out haPrecisionInRadians );
                Globals.UnPack(reader, out vaPrecisionInRadians );
                Globals.UnPack(reader, out edmPrecisionInMeter );
                Globals.UnPack(reader, out edmPrecisionInPpm );
                // Complete is set only after all four reads succeed.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // No persist now... throw again
                Parsed = ParsedStatus.Failed;
                // Marked Failed before rethrowing, so the record shows it holds a partial read.
                throw;
            }
        }
        #endregion

    }

}
