/*
 * Contract for types that fill themselves from a string through ParseString.
 */
namespace Brimeto.Types
{
    internal interface ICalrivoTypeParseString
    {
        void ParseString(string value);
    }
}
