/*
 * Wraps an unsigned 32-bit integer for the binary protocol as four little-endian bytes, and adds
 * implicit conversions to and from int, double and ushort.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Unsigned 32-bit value, four bytes little-endian. Converts to and from int as well, as the
    /// array counts and frame numbers use it.
    /// </summary>
    internal class TU32 : TValueType<uint>
    {
        public TU32() : base(0)
        {
        }

        public TU32(uint value) : base(value)
        {
        }

        protected override uint Read(BinaryReader reader)
        {
            return reader.ReadUInt32();
        }

        protected override void Write(BinaryWriter writer, uint value)
        {
            writer.Write(value);
        }

        protected override uint FromString(string value)
        {
            // "0xFFFFFFFF" gives 4294967295, while "-1" throws OverflowException.
            return ParseNumber<uint>(value);
        }

        public static implicit operator uint(TU32 value)
        {
            return value.Value;
        }

        public static implicit operator TU32(uint value)
        {
            return new TU32(value);
        }

        /// <summary>
        /// In an unchecked context the bits are reinterpreted, so 3000000000 becomes -1294967296.
        /// </summary>
        public static implicit operator int(TU32 value)
        {
            return (int)value.Value;
        }

        /// <summary>
        /// Every uint fits exactly in a double, so this conversion loses nothing.
        /// </summary>
        public static implicit operator double(TU32 value)
        {
            return (double)value.Value;
        }

        /// <summary>
        /// A negative int keeps its bit pattern, so -1 becomes 4294967295.
        /// </summary>
        public static implicit operator TU32(int value)
        {
            return new TU32((uint)value);
        }

        /// <summary>
        /// A ushort widens to uint without any loss.
        /// </summary>
        public static implicit operator TU32(ushort value)
        {
            return new TU32((uint)value);
        }

        public static bool operator ==(TU32 a, TU32 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TU32 a, TU32 b)
        {
            return !AreEqual(a, b);
        }
    }
}
