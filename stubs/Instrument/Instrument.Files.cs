/*
 * Part of the stand-in for the instrument (see Program.cs): the file areas and
 * the file transfer that reads them in chunks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.XnpProtocol;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The files of the instrument's file areas, by area and name.
        /// </summary>
        public Dictionary<(FileArea, string), byte[]> Files { get; } = new Dictionary<(FileArea, string), byte[]>();
    }

    /// <summary>
    /// File transfer: files are read from the file areas in chunks.
    /// </summary>
    internal sealed partial class Instrument
    {
        private void AddRulesFiles()
        {
            On<ReadFile_Request>((call, request) =>
            {
                byte[] content;
                if (!Model.Files.TryGetValue((request.FileArea, (string)request.FileName), out content))
                {
                    call.Fail(RequestStatus.RuntimeError, 2, $"No file {(string)request.FileName} in {request.FileArea}");
                    return;
                }
                int offset = (int)Math.Min((uint)request.Offset, (uint)content.Length);
                int count = (int)Math.Min((uint)request.Count, (uint)(content.Length - offset));
                var chunk = new byte[count];
                Array.Copy(content, offset, chunk, 0, count);
                call.Reply(new ReadFile_Response((uint)count, new Brimeto.Types.TBlob(chunk)));
            });
        }

        /// <summary>
        /// A file as the instrument writes it (scan point and header files, panorama header
        /// files): a 10-byte tag padded with zeros, the protocol id (0, 32 bits), then the body.
        /// </summary>
        private static byte[] XnpFile(string tag, Action<BinaryWriter> body)
        {
            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            var bytes = new byte[10];
            Encoding.ASCII.GetBytes(tag, 0, tag.Length, bytes, 0);
            writer.Write(bytes);
            writer.Write(0u);
            body(writer);
            writer.Flush();
            return file.ToArray();
        }
    }
}
