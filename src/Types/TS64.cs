/*
 * Wraps a signed 64-bit integer for the binary protocol as eight little-endian bytes, and reads
 * text as decimal or as 0x hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Signed 64-bit value, eight bytes little-endian.
    /// </summary>
    internal class TS64 : TValueType<long>
    {
        public TS64() : base(0)
        {
        }

        public TS64(long value) : base(value)
        {
        }

        protected override long Read(BinaryReader reader)
        {
            return reader.ReadInt64();
        }

        protected override void Write(BinaryWriter writer, long value)
        {
            writer.Write(value);
        }

        protected override long FromString(string value)
        {
            // "0x8000000000000000" gives long.MinValue; hex parsing allows no sign, so "0x-5"
            // throws FormatException.
            return ParseNumber<long>(value);
        }

        public static implicit operator long(TS64 value)
        {
            return value.Value;
        }

        public static implicit operator TS64(long value)
        {
            return new TS64(value);
        }

        /// <summary>
        /// Operands compare by their wrapped long values, and a null operand equals only another
        /// null.
        /// </summary>
        public static bool operator ==(TS64 a, TS64 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TS64 a, TS64 b)
        {
            return !AreEqual(a, b);
        }
    }
}
