/*
 * Wraps a double for the binary protocol as eight little-endian bytes, and reads text with the
 * invariant culture.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// IEEE double, eight bytes little-endian.
    /// </summary>
    internal class TD64 : TValueType<double>
    {
        public TD64() : base(0)
        {
        }

        public TD64(double value) : base(value)
        {
        }

        protected override double Read(BinaryReader reader)
        {
            return reader.ReadDouble();
        }

        protected override void Write(BinaryWriter writer, double value)
        {
            writer.Write(value);
        }

        protected override double FromString(string value)
        {
            // Default double parsing allows thousands separators and exponents, so "1,000.5" gives
            // 1000.5 and "1e3" gives 1000.
            return ParseNumber<double>(value);
        }

        public static implicit operator double(TD64 value)
        {
            return value.Value;
        }

        public static implicit operator TD64(double value)
        {
            return new TD64(value);
        }

        /// <summary>
        /// AreEqual takes objects, so its null test does not call this operator again; two null
        /// TD64 references compare equal.
        /// </summary>
        public static bool operator ==(TD64 a, TD64 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TD64 a, TD64 b)
        {
            return !AreEqual(a, b);
        }
    }
}
