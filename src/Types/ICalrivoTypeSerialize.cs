/*
 * Contract for binary reading and writing of a type, with Parsed and ParsedOk reporting the parse
 * outcome.
 */
using System.IO;

namespace Brimeto.Types
{
    internal interface ICalrivoTypeSerialize
    {
        ParsedStatus Parsed { get; }

        bool ParsedOk { get; }

        void ParseBinaryStream(BinaryReader reader, int count);

        void ToBinaryStream(BinaryWriter writer);
    }
}
