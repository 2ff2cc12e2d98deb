/*
 * Wraps a single-precision float for the binary protocol as four little-endian bytes, and reads
 * text with the invariant culture.
 */
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// IEEE single, four bytes little-endian.
    /// </summary>
    internal class TD32 : TValueType<float>
    {
        public TD32() : base(0)
        {
        }

        public TD32(float value) : base(value)
        {
        }

        protected override float Read(BinaryReader reader)
        {
            return reader.ReadSingle();
        }

        protected override void Write(BinaryWriter writer, float value)
        {
            writer.Write(value);
        }

        protected override float FromString(string value)
        {
            // The text is trimmed and read with the invariant culture, so "2.5" parses the same on
            // any machine.
            return ParseNumber<float>(value);
        }

        public static implicit operator float(TD32 value)
        {
            return value.Value;
        }

        public static implicit operator TD32(float value)
        {
            return new TD32(value);
        }

        /// <summary>
        /// Equality goes through float.Equals, so two NaN values compare equal here, unlike with ==
        /// on plain floats.
        /// </summary>
        public static bool operator ==(TD32 a, TD32 b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TD32 a, TD32 b)
        {
            return !AreEqual(a, b);
        }
    }
}
