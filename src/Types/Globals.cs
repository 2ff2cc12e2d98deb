using System.IO;

namespace Brimeto.Types
{
    /// <summary>
    /// Reading helpers shared by every message and value type.
    /// </summary>
    internal static class Globals
    {
        /// <summary>
        /// Replaces value with a new instance and lets it parse itself from the reader. The new
        /// instance is assigned before the parse, so a field read before a failure keeps what was
        /// read; a failure propagates to the caller.
        /// </summary>
        public static void UnPack<T>(this BinaryReader reader, out T value) where T : ICalrivoTypeSerialize, new()
        {
            value = new T();
            value.ParseBinaryStream(reader, 1);
        }
    }
}
