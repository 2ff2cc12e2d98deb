/*
 * Wraps a native H.264 decoder library through P/Invoke and turns each decoded frame into an
 * in-memory 32-bit BMP stream. The constructor opens one native decoder handle. Decode passes a
 * compressed buffer to that handle and gets the pixels back in a shared ARGB buffer.
 * CreateBitmapStream then puts packed BITMAPFILEHEADER and BITMAPINFOHEADER structures in front of
 * those pixels. The finalizer closes the handle, so the handle lives as long as the object.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi.Driver.SXSeries
{
    public class H264Decoder
    {
        private const string DecoderFile = "H264Decoder";

        /// <summary>
        /// Decode treats a positive return as a finished frame whose dimensions were written into
        /// width and height, and any value of zero or below as no frame, returning null.
        /// </summary>
        [DllImport(DecoderFile, EntryPoint = "DecodeFrame")]
        internal static extern int DecodeFrame(IntPtr hDecoder, byte[] nextFrame, int size, byte[] argbBuffer, int argb_size, ref int width, ref int height);

        [DllImport(DecoderFile, EntryPoint = "CloseDecoder")]
        internal static extern void CloseDecoder(IntPtr hDecoder);

        [DllImport(DecoderFile, EntryPoint = "InitDecoder")]
        internal static extern IntPtr InitDecoder();
        
        /// <summary>
        /// Reused output buffer shared by every Decode call on this instance; its length is passed
        /// to the native side as the capacity. Each returned stream gets its own copy of the
        /// pixels, so later decodes don't change an earlier stream.
        /// </summary>
        private byte[] _argb_buf = new byte[16777216];
        private IntPtr _hDecoder;

        public H264Decoder()
        {
            // A zero handle marks the decoder as unusable: if InitDecoder throws, for example when
            // the native library can't be loaded, the exception goes no further and Decode throws
            // on every call instead.
            _hDecoder = new IntPtr(0);
            try
            {
                _hDecoder = H264Decoder.InitDecoder();
            }
            catch (Exception)
            {
            }
        }

        ~H264Decoder()
        {
            // Only a handle that was actually opened is closed.
            if (_hDecoder.ToInt64() != 0)
            {
                H264Decoder.CloseDecoder(_hDecoder);
            }
        }

        public Stream Decode(byte[] buffer)
        {
            if (_hDecoder.ToInt64() == 0)
            {
                throw new Exception("H264Decoder not init");
            }
           
            int width = 0, height = 0;

            var frameSize = H264Decoder.DecodeFrame(_hDecoder, buffer, buffer.Length, _argb_buf, _argb_buf.Length, ref width, ref height);
            if (frameSize > 0)
            {
                return CreateBitmapStream(width, height, _argb_buf);
            }
            else
            {
                return null;
            }
        }

        private static Stream CreateBitmapStream(int width, int height, byte[] input)
        {
            BITMAPFILEHEADER file_header;

            file_header.bfType = 0x4D42;// 0x42 = "B" 0x4d = "M"
            // Packed to one byte, the file header is 14 bytes and the info header 40 bytes. For a
            // 640x480 frame this gives a bfOffBits of 54 and a bfSize of 54 + 640*480*4 =
            // 1,228,854 bytes.
            file_header.bfSize = Marshal.SizeOf(typeof(BITMAPFILEHEADER)) + Marshal.SizeOf(typeof(BITMAPINFOHEADER)) + width * height * 4;
            file_header.bfReserved1 = 0;
            file_header.bfReserved2 = 0;
            file_header.bfOffBits = Marshal.SizeOf(typeof(BITMAPFILEHEADER)) + Marshal.SizeOf(typeof(BITMAPINFOHEADER));
	
	        BITMAPINFOHEADER info_header;

            info_header.biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
            info_header.biWidth = width;
            // A negative height marks a top-down bitmap in the BMP format, so the first row of the
            // decoder's buffer becomes the top row of the image.
            info_header.biHeight = -height;
            info_header.biPlanes = 1;
            info_header.biBitCount = 32;
            info_header.biCompression = 0;
            info_header.biSizeImage = width * height * 4;
            info_header.biXPelsPerMeter = 0;
            info_header.biYPelsPerMeter = 0;
            info_header.biClrUsed = 0;
            info_header.biClrImportant = 0;

            byte[] fileHeaderBytes = new byte[Marshal.SizeOf(typeof(BITMAPFILEHEADER))];
            // The array stays pinned only while StructureToPtr writes the packed struct bytes into
            // it, and is released right after.
            GCHandle h = GCHandle.Alloc(fileHeaderBytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(file_header, h.AddrOfPinnedObject(), false);
            h.Free();

            byte[] infoHeaderBytes = new byte[Marshal.SizeOf(typeof(BITMAPINFOHEADER))];
            h = GCHandle.Alloc(infoHeaderBytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(info_header, h.AddrOfPinnedObject(), false);
            h.Free();

            byte[] merged = new byte[fileHeaderBytes.Length + infoHeaderBytes.Length + info_header.biSizeImage];
            Array.Copy(fileHeaderBytes, 0, merged, 0, fileHeaderBytes.Length);
            Array.Copy(infoHeaderBytes, 0, merged, fileHeaderBytes.Length, infoHeaderBytes.Length);
            // Only biSizeImage bytes are copied from the shared buffer; anything beyond the
            // current frame is left out.
            Array.Copy(input, 0, merged, fileHeaderBytes.Length + infoHeaderBytes.Length, info_header.biSizeImage);

            // The stream is read-only, and publiclyVisible is true, so callers can reach the
            // underlying array through GetBuffer.
            return  new MemoryStream(merged, 0, merged.Length, false, true);
        }

        /// <summary>
        /// Pack = 1 keeps both layouts free of padding, and the header sizes and offsets above
        /// depend on this. Without it the 2-byte bfType would be padded and bfOffBits would no
        /// longer point at the pixels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPFILEHEADER
        {
            public short bfType;
            public int bfSize;
            public short bfReserved1;
            public short bfReserved2;
            public int bfOffBits;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPINFOHEADER
        {
            public int biSize;
            public int biWidth;
            public int biHeight;
            public short biPlanes;
            public short biBitCount;
            public int biCompression;
            public int biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public int biClrUsed;
            public int biClrImportant;
        }
    }
}
