namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Exposure control while a panorama is captured.
    /// </summary>
    public enum PanoramaExposureMode
    {
        /// <summary>Each image is exposed automatically.</summary>
        Auto = 0,

        /// <summary>The exposure of the first image is kept for all images.</summary>
        Fixed = 1,

        /// <summary>Manual long exposure.</summary>
        ManualLong = 2,
    }
}
