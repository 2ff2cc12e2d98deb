/*
 * Wraps an unsigned byte for the binary protocol as a single byte, and reads text as decimal or as
 * 0x hex.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Unsigned 8-bit value, one byte on the wire.
    /// </summary>
    internal class TU8 : TValueType<byte>
    {
        public TU8() : base(0)
        {
        }

        public TU8(byte value) : base(value)
        {
        }

        /// <summary>
        /// At the end of the stream this throws EndOfStreamException, which the base parse records
        /// as Failed before rethrowing.
        /// </summary>
        protected override byte Read(BinaryReader reader)
        {
            return reader.ReadByte();
        }

        protected override void Write(BinaryWriter writer, byte value)
        {
            writer.Write(value);
        }

        protected override byte FromString(string value)
        {
            // "0xFF" gives 255, while "256" and "-1" throw OverflowException.
            return ParseNumber<byte>(value);
        }

        public static implicit operator byte(TU8 value)
        {
            return value.Value;
        }

        public static implicit operator TU8(byte value)
        {
            return new TU8(value);
        }

        public static bool operator ==(TU8 a, TU8 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TU8 a, TU8 b)
        {
            return !AreEqual(a, b);
        }
    }
}
