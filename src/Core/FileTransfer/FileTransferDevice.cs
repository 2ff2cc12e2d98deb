using System;
using System.IO;
using Brimeto.Types;
using Brimeto.Xnp.Wrapper;

namespace Brimeto.Core.FileTransfer
{
    /// <summary>
    /// Fetches a file from a file area of a device with ReadFile requests, chunk by chunk.
    /// </summary>
    internal class FileTransferDevice
    {
        /// <summary>
        /// Bytes asked for per request; a response with its header stays well below the 65535
        /// bytes a response may have.
        /// </summary>
        public const uint ChunkSize = 32768;

        private readonly IXnpDeviceHandler _deviceHandler;
        private readonly Action<long> _progress;

        /// <param name="deviceHandler">The device that holds the file areas.</param>
        /// <param name="progress">Told the number of bytes read so far after each chunk; may be null.</param>
        public FileTransferDevice(IXnpDeviceHandler deviceHandler, Action<long> progress)
        {
            _deviceHandler = deviceHandler;
            _progress = progress;
        }

        /// <summary>
        /// Reads the whole file and appends it to target. A chunk shorter than asked for ends the
        /// file. Throws when the device refuses a request.
        /// </summary>
        public void ReadFileFromDevice(FileArea fileArea, TStringA fileName, BinaryWriter target)
        {
            uint offset = 0;
            while (true)
            {
                var request = new ReadFile_Request(ChunkSize, fileArea, fileName, offset);
                ReadFile_Response response;
                var requestInfo = _deviceHandler.SendRequest(request, out response);
                if (!requestInfo.IsOk)
                {
                    throw new IOException($"Reading {fileArea}/{(string)fileName} at {offset} failed: {requestInfo}");
                }
                byte[] data = response.Buffer.Data;
                target.Write(data);
                offset += (uint)data.Length;
                if (_progress != null)
                {
                    _progress(offset);
                }
                if (data.Length < ChunkSize)
                {
                    target.Flush();
                    return;
                }
            }
        }
    }
}
