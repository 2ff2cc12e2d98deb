/*
 * Wraps a signed 16-bit integer for the binary protocol as two little-endian bytes, and reads text
 * as decimal or as 0x hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Signed 16-bit value, two bytes little-endian.
    /// </summary>
    internal class TS16 : TValueType<short>
    {
        public TS16() : base(0)
        {
        }

        public TS16(short value) : base(value)
        {
        }

        protected override short Read(BinaryReader reader)
        {
            return reader.ReadInt16();
        }

        protected override void Write(BinaryWriter writer, short value)
        {
            writer.Write(value);
        }

        protected override short FromString(string value)
        {
            // Hex text is read as a two's-complement bit pattern, so "0x8000" gives -32768, while
            // decimal "40000" throws OverflowException.
            return ParseNumber<short>(value);
        }

        public static implicit operator short(TS16 value)
        {
            return value.Value;
        }

        public static implicit operator TS16(short value)
        {
            return new TS16(value);
        }

        /// <summary>
        /// Two null references compare equal, and a null against an instance compares unequal.
        /// </summary>
        public static bool operator ==(TS16 a, TS16 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TS16 a, TS16 b)
        {
            return !AreEqual(a, b);
        }
    }
}
