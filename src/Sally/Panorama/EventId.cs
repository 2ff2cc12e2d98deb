/*
 * Byte panorama event identifiers: 1 for progress updates and 2 for completion.
 */
namespace Brimeto.Sally.Panorama
{

    internal enum EventId : byte
    {
        PanoramaUpdate = 1,
        PanoramaComplete = 2,
    }
}
