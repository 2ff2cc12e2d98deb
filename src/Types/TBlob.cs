/*
 * Wraps a raw byte payload for the binary protocol: reads and writes go through the shared
 * byte-count helpers, and blobs compare by content rather than by array reference.
 */
using System;
using System.IO;
using System.Linq;

namespace Brimeto.Types
{
    /// <summary>
    /// Raw bytes: a 32-bit little-endian byte count, then the bytes.
    /// </summary>
    internal class TBlob : TValueType<byte[]>
    {
        public TBlob() : base(new byte[0])
        {
        }

        /// <summary>
        /// A null array is stored as an empty one, so a later write emits only a zero count.
        /// </summary>
        public TBlob(byte[] value) : base(value ?? new byte[0])
        {
        }

        /// <summary>
        /// The payload bytes.
        /// </summary>
        public byte[] Data
        {
            get { return Value; }
        }

        /// <summary>
        /// A count above int.MaxValue throws OverflowException, and on a seekable stream a count
        /// past the end throws EndOfStreamException.
        /// </summary>
        protected override byte[] Read(BinaryReader reader)
        {
            return ReadCounted(reader);
        }

        protected override void Write(BinaryWriter writer, byte[] value)
        {
            WriteCounted(writer, value);
        }

        protected override byte[] FromString(string value)
        {
            return HexConverter.GetBytes(value);
        }

        protected override bool ValueEquals(byte[] other)
        {
            return Value.SequenceEqual(other);
        }

        /// <summary>
        /// Hashing by length agrees with the content comparison, because equal byte sequences share
        /// a length.
        /// </summary>
        public override int GetHashCode()
        {
            return Value.Length;
        }

        public override string ToString()
        {
            return HexConverter.ToString(Value, 0, Value.Length);
        }

        public static implicit operator byte[](TBlob value)
        {
            return value == null ? null : value.Value;
        }
    }
}
