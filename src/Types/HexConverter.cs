using System;
using System.Text;
using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    ///   HexConverter is a utility class for converting standard .NET types
    ///   (Byte, Int32, Single, Double, Decimal, DateTime, Color, and String) to and
    ///   from hex string format.  Octets in the resulting string
    ///   are separated by spaces.
    /// </summary>
    internal class HexConverter
    {
        private HexConverter()
        {
        }

        public static Boolean IsHexString(String val)
        {
            // Throws on a null input.
            return val.StartsWith("0x", StringComparison.OrdinalIgnoreCase);
        }

        public static String ToString(Byte[] bytes)
        {
            return ToString(bytes, " ", "0x");
        }

        /// <summary>
        ///   Converts an array of bytes to a String that represents the value of the bytes
        /// </summary>
        public static String ToString(byte[] bytes, Int32 index, Int32 count)
        {
            // Writes bytes without a prefix, separated by spaces.
            return ToString(bytes, " ", String.Empty, index, count);
        }

        /// <summary>
        ///   Converts an array of bytes to a String that represents the value of the bytes
        /// </summary>
        public static String ToString(byte[] bytes, String separator, String prefix)
        {
            return (bytes == null)
                ? String.Empty
                : ToString(bytes, separator, prefix, 0, bytes.Length);
        }

        /// <summary>
        ///   Converts an array of bytes to a String that represents the value of the bytes
        /// </summary>
        public static String ToString(byte[] bytes, String separator, String prefix, Int32 index, Int32 count)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return String.Empty;
            }

            // When the range overruns the array, count is widened to the full length; the loop's
            // pos bound still stops at the end of the array.
            if (index + count > bytes.Length)
            {
                count = bytes.Length;
            }

            // Capacity estimate: count items of 2 hex digits plus prefix, plus separators between
            // them.
            StringBuilder hexString = new StringBuilder(Math.Max(0, count * (2 + prefix.Length) + separator.Length * (count - 1)));

            for (Int32 i = 0, pos = index; i < count && pos < bytes.Length; i++, pos++)
            {
                Byte b = bytes[pos];
                if (hexString.Length > 0)
                {
                    hexString.Append(separator);
                }

                hexString.Append(prefix + b.ToString("x2"));
            }

            return hexString.ToString();
        }

        public static String ToString(Stream stream)
        {
            if (stream == null || stream.Length == 0)
            {
                return String.Empty;
            }

            return ToString(stream, " ", String.Empty, 0, (Int32)stream.Length);
        }

        /// <summary>
        /// Reads from index up to count bytes, stopping early at end of stream or on a read error.
        /// </summary>
        public static String ToString(Stream stream, String separator, String prefix, Int32 index, Int32 count)
        {
            if (stream == null || stream.Length == 0)
            {
                return String.Empty;
            }

            var hexString = new StringBuilder();
            // The original position is not restored, so the stream is left after the last byte
            // read.
            stream.Seek(index, SeekOrigin.Begin);

            for (int i = 0; i < count; i++)
            {
                try
                {
                    int val = stream.ReadByte();

                    if (val == -1)
                    {
                        break;
                    }
                    if (hexString.Length > 0)
                    {
                        hexString.Append(separator);
                    }
                    hexString.Append(prefix + val.ToString("x2"));
                }
                catch (Exception)
                {
                    break;
                }
            }
            return hexString.ToString();
        }

        /// <summary>
        ///   Converts a String that in normal or hex format to an array of bytes
        /// </summary>
        public static Byte[] GetBytes(String input)
        {
            // Splitting "0x01 0x02" yields empty elements, which are dropped because Convert.ToByte
            // on an empty string throws.
            String[] hexBytes = input.Split(new String[] { " ", "0x", ",", "-", "_" }, StringSplitOptions.RemoveEmptyEntries);

            if (hexBytes != null && hexBytes.Length > 0)
            {
                // A first token longer than 2 characters means unseparated hex like "0A1B", read
                // two digits at a time; an odd final digit is dropped.
                if (hexBytes[0].Length > 2)
                {
                    // a single input in normal bin format 
                    Int32 numBytes = input.Length / 2;
                    Byte[] bytes = new Byte[numBytes];
                    for (Int32 x = 0; x < numBytes; ++x)
                    {
                        String temp = input.Substring(x * 2, 2);
                        bytes[x] = Convert.ToByte(temp, 16);
                    }
                    return bytes;
                }

                Byte[] data = new Byte[hexBytes.Length];
                for (Int32 i = 0; i < hexBytes.Length; i++)
                {
                    data[i] = Convert.ToByte(hexBytes[i], 16);
                }
                return data;
            }
            return null;
        }
    }
}
