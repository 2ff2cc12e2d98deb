using System;

namespace Brimeto.Ssi.Interfaces.Files
{
    /// <summary>
    /// Describes a file a sensor has written (for example the point-cloud file of a scan).
    /// </summary>
    public interface IFileInfo
    {
        /// <summary>
        /// When the file was created (local time).
        /// </summary>
        DateTime Created { get; }

        /// <summary>
        /// The file name, without folder.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The folder of the file.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Size of the file in bytes.
        /// </summary>
        uint Size { get; }
    }
}
