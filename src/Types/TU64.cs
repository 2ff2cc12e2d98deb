/*
 * Wraps an unsigned 64-bit integer for the binary protocol as eight little-endian bytes, and reads
 * text as decimal or as 0x hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Unsigned 64-bit value, eight bytes little-endian.
    /// </summary>
    internal class TU64 : TValueType<ulong>
    {
        public TU64() : base(0)
        {
        }

        public TU64(ulong value) : base(value)
        {
        }

        protected override ulong Read(BinaryReader reader)
        {
            return reader.ReadUInt64();
        }

        protected override void Write(BinaryWriter writer, ulong value)
        {
            writer.Write(value);
        }

        protected override ulong FromString(string value)
        {
            // "0xFFFFFFFFFFFFFFFF" gives ulong.MaxValue, while "-1" throws OverflowException.
            return ParseNumber<ulong>(value);
        }

        public static implicit operator ulong(TU64 value)
        {
            return value.Value;
        }

        public static implicit operator TU64(ulong value)
        {
            return new TU64(value);
        }

        /// <summary>
        /// Operands compare by their wrapped ulong values, and a null operand equals only another
        /// null.
        /// </summary>
        public static bool operator ==(TU64 a, TU64 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TU64 a, TU64 b)
        {
            return !AreEqual(a, b);
        }
    }
}
