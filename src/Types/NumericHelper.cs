/*
 * Parses an int from loosely formatted text, reading a leading 0x as hexadecimal, and reports
 * success instead of throwing.
 */
using System;
using System.Globalization;

namespace Brimeto.Types
{
    internal class NumericHelper
    {
        public static bool TryReadValue(string val, ref int outValue)
        {
            if (String.IsNullOrEmpty(val))
            {
                return false;
            }

            // remove any leading = chars (e.g. = 0XE4350044)
            var numberStyles = NumberStyles.Any;
            // Only leading characters are stripped, so a trailing quote or semicolon makes parsing
            // fail.
            var value = val.TrimStart(new[] { ';', ' ', '=', '\'', '"' });

            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                value = value.Remove(0, 2);
                // Eight hex digits with the top bit set, such as E4350044, parse to a negative
                // int. outValue is left untouched on failure.
                numberStyles = NumberStyles.HexNumber;
            }

            try
            {
                outValue = int.Parse(value, numberStyles);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
