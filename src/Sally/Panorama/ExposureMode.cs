/*
 * Uint exposure modes where zero, the default value, is Auto.
 */
namespace Brimeto.Sally.Panorama
{
    internal enum ExposureMode : uint
    {
        Auto = 0,
        Fixed = 1,
    }
}
