/*
 * Uint resolution codes 1 to 3; zero, the default, matches no member.
 */
namespace Brimeto.Sally.Panorama
{

    internal enum PanoramaResolution : uint
    {
        Res04Millirad = 0x1,
        Res009Millirad = 0x2,
        Res002Millirad = 0x3,
    }
}
