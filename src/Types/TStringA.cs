/*
 * Wraps a Latin-1 string for the binary protocol as a byte count followed by one byte per
 * character; a null input is stored as an empty string.
 */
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
            // Each byte maps to the character of the same code, U+0000 to U+00FF, so a count of 3
            // gives three characters.
            return System.Text.Encoding.Latin1.GetString(ReadCounted(reader));
        }

        protected override void Write(BinaryWriter writer, string value)
        {
            // Characters above U+00FF are written as '?', so "a€" goes out as count 2 and then
            // bytes 61 3F; a null value writes a zero count.
            WriteCounted(writer, System.Text.Encoding.Latin1.GetBytes(value ?? string.Empty));
        }

        protected override string FromString(string value)
        {
            // The text is kept as given, with no trimming, unlike the numeric types.
            return value;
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
