using System;
using System.Collections.Generic;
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
    }
}
