using System;
using Brimeto.Ssi.Interfaces.Files;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Files
{
    /// <summary>
    /// Value implementation of <see cref="IFileInfo"/>, filled by the driver.
    /// </summary>
    public class FileInfo : IFileInfo
    {
        /// <inheritdoc />
        public DateTime Created { get; set; }

        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public string Path { get; set; }

        /// <inheritdoc />
        public uint Size { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return System.IO.Path.Combine(Path ?? string.Empty, Name ?? string.Empty);
        }
    }
}
