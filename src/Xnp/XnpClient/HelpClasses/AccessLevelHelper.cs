using Brimeto.Core.CommonTypes;

namespace Brimeto.Xnp.XnpClient.HelpClasses
{
    /// <summary>
    /// Derives the unlock code for an access level from the lock code (seed) the supervisor
    /// hands out.
    /// </summary>
    internal static class AccessLevelHelper
    {
        public static uint GetKey(InstrumentAccessLevel accessLevel, uint seed)
        {
            uint key = seed ^ 0x5A17C3E9u;
            key = (key << 7) | (key >> 25);
            return key + (uint)accessLevel * 0x01000193u;
        }
    }
}
