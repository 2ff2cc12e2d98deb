/*
 * Wraps a UTF-16LE string for the binary protocol as a byte count followed by the code units; a
 * null input is stored as an empty string.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Wide string in UTF-16LE: a 32-bit little-endian byte count, then the code units, no
    /// terminator.
    /// </summary>
    internal class TStringW : TValueType<string>
    {
        public TStringW() : base(string.Empty)
        {
        }

        public TStringW(string value) : base(value ?? string.Empty)
        {
        }

        protected override string Read(BinaryReader reader)
        {
            // The count is in bytes, two per code unit, so "ab" arrives with a count of 4.
            return System.Text.Encoding.Unicode.GetString(ReadCounted(reader));
        }

        protected override void Write(BinaryWriter writer, string value)
        {
            // "ab" is written as 04 00 00 00 61 00 62 00; a character outside the BMP takes four
            // bytes as a surrogate pair.
            WriteCounted(writer, System.Text.Encoding.Unicode.GetBytes(value ?? string.Empty));
        }

        protected override string FromString(string value)
        {
            // The text is kept as given, with no trimming.
            return value;
        }

        public static implicit operator string(TStringW value)
        {
            return value == null ? null : value.Value;
        }

        public static implicit operator TStringW(string value)
        {
            return new TStringW(value);
        }

        public static bool operator ==(TStringW a, TStringW b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TStringW a, TStringW b)
        {
            return !AreEqual(a, b);
        }
    }
}
