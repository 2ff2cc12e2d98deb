using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Single-byte (Latin-1) string: a 32-bit little-endian byte count, then the characters, no
    /// terminator.
    /// </summary>
    internal class TStringA : TValueType<string>
    {
        public TStringA() : base(string.Empty)
        {
        }

        public TStringA(string value) : base(value ?? string.Empty)
        {
        }

        protected override string Read(BinaryReader reader)
        {
            return ReadText(reader, System.Text.Encoding.Latin1);
        }

        protected override void Write(BinaryWriter writer, string value)
        {
            WriteText(writer, value, System.Text.Encoding.Latin1);
        }

        protected override string FromString(string value)
        {
            return value;
        }

        /// <summary>
        /// Reads a byte-count-prefixed text in the given encoding.
        /// </summary>
        internal static string ReadText(BinaryReader reader, System.Text.Encoding encoding)
        {
            var length = reader.ReadUInt32();
            var bytes = reader.ReadBytes(checked((int)length));
            if (bytes.Length != length)
            {
                throw new EndOfStreamException();
            }
            return encoding.GetString(bytes);
        }

        /// <summary>
        /// Writes the text as its byte count followed by its bytes in the given encoding.
        /// </summary>
        internal static void WriteText(BinaryWriter writer, string value, System.Text.Encoding encoding)
        {
            var bytes = encoding.GetBytes(value ?? string.Empty);
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }

        public static implicit operator string(TStringA value)
        {
            return value == null ? null : value.Value;
        }

        public static implicit operator TStringA(string value)
        {
            return new TStringA(value);
        }

        public static bool operator ==(TStringA a, TStringA b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TStringA a, TStringA b)
        {
            return !AreEqual(a, b);
        }
    }
}
