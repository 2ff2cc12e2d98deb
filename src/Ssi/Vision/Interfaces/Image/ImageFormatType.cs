namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    /// <summary>
    /// Encoding of the data in <see cref="ICapture.Stream"/>.
    /// </summary>
    public enum ImageFormatType
    {
        /// <summary>JPEG file.</summary>
        Jpeg = 0,

        /// <summary>Same as <see cref="Jpeg"/>.</summary>
        Jpg = Jpeg,

        /// <summary>Decoded pixels (a bitmap with 32-bit pixels).</summary>
        RGB = 1,

        /// <summary>One H.264 access unit as received from the instrument.</summary>
        H264 = 2,
    }
}
