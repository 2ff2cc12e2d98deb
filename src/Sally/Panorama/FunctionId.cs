/*
 * Byte panorama function identifiers 1 to 7. Start and estimate pairs exist for rectangular,
 * polygonal and planar frames, and the planar pair comes last as 6 and 7.
 */
namespace Brimeto.Sally.Panorama
{

    internal enum FunctionId : byte
    {
        StartPanoramaRectangularFrame = 1,
        StartPanoramaPolygonalFrame = 2,
        StopPanorama = 3,
        EstimatePanoramaRectangularFrame = 4,
        EstimatePanoramaPolygonalFrame = 5,
        StartPanoramaPlanarFrame = 6,
        EstimatePanoramaPlanarFrame = 7,
    }
}
