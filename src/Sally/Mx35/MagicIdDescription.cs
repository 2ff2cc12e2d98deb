/*
 * Uint validity marker where zero, the default, is NotValid and 1 is Valid.
 */
namespace Brimeto.Sally.Mx35
{
    internal enum MagicIdDescription : uint
    {
        NotValid = 0,
        Valid = 1,
    }
}
