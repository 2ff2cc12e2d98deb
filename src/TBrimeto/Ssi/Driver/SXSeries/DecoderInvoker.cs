/*
 * Declares the entry points of the native DecoderDLL.dll: open a decoder handle for a frame size,
 * decode one input buffer into caller-supplied memory, and close the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace TBrimeto.Ssi.Driver.SXSeries
{
    class DecoderInvoker
    {
        private const string DecoderFile = "DecoderDLL.dll";

        /// <summary>
        /// The caller treats an outSize above zero as a sign that ptr now holds a decoded frame.
        /// </summary>
        [DllImport(DecoderFile, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern void decodeFrame(IntPtr hDecoder, byte[] nextFrame, int size, ref int outSize, IntPtr ptr);

        [DllImport(DecoderFile, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern void closeDecoder(IntPtr hDecoder);

        /// <summary>
        /// A negative return reports failure; FFMpegH264Decoder.InitDecoder turns -1 to -4 into
        /// exceptions.
        /// </summary>
        [DllImport(DecoderFile, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int initDecoderWithSize(ref IntPtr hDecoder, int width, int height);
    }
}
