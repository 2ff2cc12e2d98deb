/*
 * Turns encoded frame data into in-memory 32-bit BMP images through the native decoder.
 * InitDecoder records the frame size, closes any earlier native handle, grows the shared unmanaged
 * buffer and opens a new handle, and PushData relies on the handle and size it sets. Each PushData
 * call hands one input buffer to the native decodeFrame, which writes pixels into that same
 * buffer. When a frame comes out, it is copied behind freshly built BMP headers into a read-only
 * MemoryStream. The native handle is released by CloseDecoder or the finalizer; the buffer is
 * released by the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace TBrimeto.Ssi.Driver.SXSeries
{
    public class FFMpegH264Decoder
    {
        /// <summary>
        /// Unmanaged output buffer of at least 2,000,000 bytes, sized by InitDecoder and shared by
        /// every decoded frame. A 32-bit frame needs width*height*4 bytes, so 640x480 uses
        /// 1,228,800 bytes.
        /// </summary>
        private IntPtr _ptr = Marshal.AllocHGlobal(2000000);
        /// <summary>
        /// A zero handle means no native decoder is open; CloseDecoder tests for it and resets to
        /// it.
        /// </summary>
        private IntPtr _hDecoder = new IntPtr(0);
        private int _width;
        private int _height;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPFILEHEADER
        {
            public Int16 bfType;
            public Int32 bfSize;
            public Int16 bfReserved1;
            public Int16 bfReserved2;
            public Int32 bfOffBits;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct BITMAPINFOHEADER
        {
            public Int32 biSize;
            public Int32 biWidth;
            public Int32 biHeight;
            public Int16 biPlanes;
            public Int16 biBitCount;
            public Int32 biCompression;
            public Int32 biSizeImage;
            public Int32 biXPelsPerMeter;
            public Int32 biYPelsPerMeter;
            public Int32 biClrUsed;
            public Int32 biClrImportant;
        }

        /// <summary>
        /// Runs when the object is collected, releasing the native decoder and then the output
        /// buffer.
        /// </summary>
        ~FFMpegH264Decoder()
        {
            CloseDecoder();
            Marshal.FreeHGlobal(_ptr);
        }

        public void InitDecoder(int width, int height)
        {
            _width = width;
            _height = height;
            // Closing first stops re-initialisation with a new size from leaving the previous
            // native decoder open.
            CloseDecoder();
            // The long arithmetic avoids int overflow. ReAllocHGlobal may move the block, so _ptr
            // must take the returned address; 1920x1080 needs 8,294,400 bytes, more than the
            // 2,000,000 minimum.
            _ptr = Marshal.ReAllocHGlobal(_ptr, new IntPtr(Math.Max(2000000L, (long)width * height * 4)));

            // Only -1 to -4 throw; any other result, including 0, is accepted. _width and _height
            // are already updated when a throw happens.
            switch (DecoderInvoker.initDecoderWithSize(ref _hDecoder, width, height))
            {
                case -1:
                    throw (new Exception("Decoder initiation failed to find codec"));

                case -2:
                    throw (new Exception("Decoder initiation failed to open codec"));

                case -3:
                    throw (new Exception("Decoder initiation failed allocate rgb frame"));

                case -4:
                    throw (new Exception("Decoder initiation failed allocate frame"));
            }
        }

        public void CloseDecoder()
        {
            if (_hDecoder.ToInt64() != 0)
            {
                DecoderInvoker.closeDecoder(_hDecoder);
                _hDecoder = new IntPtr(0);
            }
        }

        /// <summary>
        /// data must be non-null. A null result means the decoder produced no frame for this input,
        /// which the caller has to expect.
        /// </summary>
        public Stream PushData(byte[] data)
        {
            int bytesRead = 0;
            DecodeFrame(data, data.Length, ref bytesRead, _ptr);

            // outSize is only tested for being positive; the bitmap's size comes from _width and
            // _height.
            return bytesRead <= 0
                ? null
                : CreateBitmapStream(_width, _height, _ptr);
        }

        /// <summary>
        /// With Pack = 1 the headers take 14 and 40 bytes, so pixels start at offset 54; for
        /// 640x480, bfSize is 54 + 1,228,800 = 1,228,854.
        /// </summary>
        private static Stream CreateBitmapStream(int width, int height, IntPtr input)
        {
            var bfh = new BITMAPFILEHEADER
            {
                bfType = 0x4d42, //'BM',
                bfSize = Marshal.SizeOf(typeof(BITMAPFILEHEADER)) +
                         Marshal.SizeOf(typeof(BITMAPINFOHEADER)) + width * height * 4,
                bfReserved1 = 0,
                bfReserved2 = 0,
                bfOffBits = Marshal.SizeOf(typeof(BITMAPFILEHEADER)) +
                            Marshal.SizeOf(typeof(BITMAPINFOHEADER))
            };

            // The negative height marks the rows as top-down, so the first row in the buffer is
            // the top of the image.
            var bih = new BITMAPINFOHEADER
            {
                biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER)),
                biWidth = width,
                biHeight = -height,
                biPlanes = 1,
                biBitCount = 32,
                biCompression = 0,
                biSizeImage = width * height * 4,
                biXPelsPerMeter = 0,
                biYPelsPerMeter = 0,
                biClrUsed = 0,
                biClrImportant = 0
            };

            var fileHeaderBytes = new byte[Marshal.SizeOf(typeof(BITMAPFILEHEADER))];
            // The array is pinned only long enough for StructureToPtr to write the header bytes
            // into it.
            var h = GCHandle.Alloc(fileHeaderBytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(bfh, h.AddrOfPinnedObject(), true);
            h.Free();

            var infoHeaderBytes = new byte[Marshal.SizeOf(typeof(BITMAPINFOHEADER))];
            h = GCHandle.Alloc(infoHeaderBytes, GCHandleType.Pinned);
            Marshal.StructureToPtr(bih, h.AddrOfPinnedObject(), true);
            h.Free();

            var bitmapBytes = new byte[fileHeaderBytes.Length + infoHeaderBytes.Length + bih.biSizeImage];
            Array.Copy(fileHeaderBytes, 0, bitmapBytes, 0, fileHeaderBytes.Length);
            Array.Copy(infoHeaderBytes, 0, bitmapBytes, fileHeaderBytes.Length, infoHeaderBytes.Length);
            Marshal.Copy(input, bitmapBytes, fileHeaderBytes.Length + infoHeaderBytes.Length, bih.biSizeImage);

            // The stream is read-only, and publiclyVisible allows GetBuffer on the underlying
            // array.
            return new MemoryStream(bitmapBytes, 0, bitmapBytes.Length, false, true);
        }

        /// <summary>
        /// Exceptions are swallowed. bytesRead then keeps its value from before the call (0 from
        /// PushData), so PushData returns null.
        /// </summary>
        private void DecodeFrame(byte[] nextFrame, int size, ref int bytesRead, IntPtr ptr)
        {
            try
            {
                DecoderInvoker.decodeFrame(_hDecoder, nextFrame, size, ref bytesRead, ptr);
            }
            catch
            {
            }
        }
    }
}
