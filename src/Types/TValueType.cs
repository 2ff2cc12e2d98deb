using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;

namespace Brimeto.Types
{
    /// <summary>
    /// Common part of the serialisable scalars: the value, the parse status, value equality and the
    /// parse-failure handling. The wire format of each scalar is written by its own class:
    /// little-endian at its natural width; strings and blobs carry a 32-bit byte-count prefix.
    /// </summary>
    internal abstract class TValueType<TValue> : ICalrivoTypeSerialize, ICalrivoTypeParseString
    {
        private ParsedStatus _parsed;

        protected TValueType(TValue value)
        {
            Value = value;
        }

        /// <summary>
        /// The wrapped value.
        /// </summary>
        public TValue Value { get; set; }

        public ParsedStatus Parsed
        {
            get { return _parsed; }
            protected set { _parsed = value; }
        }

        public bool ParsedOk
        {
            get { return Parsed == ParsedStatus.Complete; }
        }

        /// <summary>
        /// Reads the value; the count is not used, every scalar knows its own length.
        /// </summary>
        public void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Value = Read(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }

        public void ParseBinaryStream(BinaryReader reader)
        {
            ParseBinaryStream(reader, 1);
        }

        public void ToBinaryStream(BinaryWriter writer)
        {
            Write(writer, Value);
        }

        public void ParseString(string value)
        {
            Value = FromString(value);
        }

        protected abstract TValue Read(BinaryReader reader);

        protected abstract void Write(BinaryWriter writer, TValue value);

        protected abstract TValue FromString(string value);

        /// <summary>
        /// Reads a number written in decimal or as 0x-prefixed hex.
        /// </summary>
        protected static TNumber ParseNumber<TNumber>(string value) where TNumber : INumber<TNumber>
        {
            value = value.Trim();
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return TNumber.Parse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return TNumber.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the bytes of a string or blob: a 32-bit little-endian byte count, then the bytes.
        /// A count beyond the end of the stream fails before anything is allocated for it.
        /// </summary>
        protected static byte[] ReadCounted(BinaryReader reader)
        {
            var length = checked((int)reader.ReadUInt32());
            var stream = reader.BaseStream;
            if (stream.CanSeek && length > stream.Length - stream.Position)
            {
                throw new EndOfStreamException();
            }
            var bytes = reader.ReadBytes(length);
            if (bytes.Length != length)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }

        /// <summary>
        /// Writes the bytes of a string or blob after their 32-bit byte count.
        /// </summary>
        protected static void WriteCounted(BinaryWriter writer, byte[] bytes)
        {
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }

        protected virtual bool ValueEquals(TValue other)
        {
            return EqualityComparer<TValue>.Default.Equals(Value, other);
        }

        /// <summary>
        /// Value equality: true only for an instance of the same type holding an equal value.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TValueType<TValue>;
            return other != null && other.GetType() == GetType() && ValueEquals(other.Value);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null-safe value equality, shared by the == operators of the scalars.
        /// </summary>
        protected static bool AreEqual(object a, object b)
        {
            return a == null ? b == null : a.Equals(b);
        }
    }
}
