/*
 * Wraps a signed 32-bit integer for the binary protocol as four little-endian bytes, and reads
 * text as decimal or as 0x hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Signed 32-bit value, four bytes little-endian.
    /// </summary>
    internal class TS32 : TValueType<int>
    {
        public TS32() : base(0)
        {
        }

        public TS32(int value) : base(value)
        {
        }

        protected override int Read(BinaryReader reader)
        {
            return reader.ReadInt32();
        }

        protected override void Write(BinaryWriter writer, int value)
        {
            writer.Write(value);
        }

        protected override int FromString(string value)
        {
            // Hex is taken as a bit pattern, so " 0xFFFFFFFF " gives -1 once the spaces are
            // trimmed; decimal "-7" gives -7.
            return ParseNumber<int>(value);
        }

        public static implicit operator int(TS32 value)
        {
            return value.Value;
        }

        public static implicit operator TS32(int value)
        {
            return new TS32(value);
        }

        /// <summary>
        /// Operands compare by their wrapped int values, and a null operand equals only another
        /// null.
        /// </summary>
        public static bool operator ==(TS32 a, TS32 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TS32 a, TS32 b)
        {
            return !AreEqual(a, b);
        }
    }
}
