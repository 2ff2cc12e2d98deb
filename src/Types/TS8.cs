/*
 * Wraps a signed byte for the binary protocol as a single byte, and reads text as decimal or as 0x
 * hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Signed 8-bit value, one byte on the wire.
    /// </summary>
    internal class TS8 : TValueType<sbyte>
    {
        public TS8() : base(0)
        {
        }

        public TS8(sbyte value) : base(value)
        {
        }

        protected override sbyte Read(BinaryReader reader)
        {
            return reader.ReadSByte();
        }

        protected override void Write(BinaryWriter writer, sbyte value)
        {
            writer.Write(value);
        }

        protected override sbyte FromString(string value)
        {
            // "0x80" gives -128 and "0xFF" gives -1 as bit patterns, while decimal "200" is out of
            // range and throws OverflowException.
            return ParseNumber<sbyte>(value);
        }

        public static implicit operator sbyte(TS8 value)
        {
            return value.Value;
        }

        public static implicit operator TS8(sbyte value)
        {
            return new TS8(value);
        }

        /// <summary>
        /// A null operand equals only another null.
        /// </summary>
        public static bool operator ==(TS8 a, TS8 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TS8 a, TS8 b)
        {
            return !AreEqual(a, b);
        }
    }
}
