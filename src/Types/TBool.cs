using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Boolean, one byte on the wire: 0 or 1 written, any non-zero byte read as true.
    /// </summary>
    internal class TBool : TValueType<bool>
    {
        public TBool() : base(false)
        {
        }

        public TBool(bool value) : base(value)
        {
        }

        protected override bool Read(BinaryReader reader)
        {
            return reader.ReadByte() != 0;
        }

        protected override void Write(BinaryWriter writer, bool value)
        {
            writer.Write((byte)(value ? 1 : 0));
        }

        /// <summary>
        /// Accepts true/false in any case, or a number where non-zero is true.
        /// </summary>
        protected override bool FromString(string value)
        {
            bool result;
            if (bool.TryParse(value.Trim(), out result))
            {
                return result;
            }
            return ParseNumber<long>(value) != 0;
        }

        public static implicit operator bool(TBool value)
        {
            return value.Value;
        }

        public static implicit operator TBool(bool value)
        {
            return new TBool(value);
        }

        public static bool operator ==(TBool a, TBool b)
        {
            return AreEqual(a, b);
        }

        public static bool operator !=(TBool a, TBool b)
        {
            return !AreEqual(a, b);
        }
    }
}
