/*
 * Wraps an unsigned 16-bit integer for the binary protocol as two little-endian bytes, and reads
 * text as decimal or as 0x hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Unsigned 16-bit value, two bytes little-endian.
    /// </summary>
    internal class TU16 : TValueType<ushort>
    {
        public TU16() : base(0)
        {
        }

        public TU16(ushort value) : base(value)
        {
        }

        protected override ushort Read(BinaryReader reader)
        {
            return reader.ReadUInt16();
        }

        protected override void Write(BinaryWriter writer, ushort value)
        {
            writer.Write(value);
        }

        protected override ushort FromString(string value)
        {
            // "0xFFFF" gives 65535, while "-1" and "65536" both throw OverflowException.
            return ParseNumber<ushort>(value);
        }

        public static implicit operator ushort(TU16 value)
        {
            return value.Value;
        }

        public static implicit operator TU16(ushort value)
        {
            return new TU16(value);
        }

        /// <summary>
        /// Operands compare by their wrapped ushort values, and a null operand equals only another
        /// null.
        /// </summary>
        public static bool operator ==(TU16 a, TU16 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TU16 a, TU16 b)
        {
            return !AreEqual(a, b);
        }
    }
}
