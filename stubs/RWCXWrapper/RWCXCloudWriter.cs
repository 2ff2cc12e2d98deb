/*
 * Stand-in for the RWCX point-cloud writer library that the SX-series scanner
 * (src/Ssi/Driver/SXSeries/Implementation/SsiScanner.cs) calls to save a scan to a file when the
 * scan parameter asks for external storage. The original writer (a native library with a managed
 * wrapper) is outside code that cannot be had; this managed replacement offers only the members
 * the driver calls - RWCXCloudWriter(path), AddPointToCloud(PointList), Dispose() and
 * PointList.Add(x, y, z, r, g, b, luminance) - and really writes every point it is given.
 *
 * File format ("RWCX text point cloud", UTF-8 without BOM, lines ended by '\n'):
 *   line 1:  # RWCX point cloud 1.0
 *   line 2:  # x y z r g b luminance
 *   then one line per point, in the order the points were added:
 *            <x> <y> <z> <r> <g> <b> <luminance>
 *   x, y, z are the floats as given (the SX scanner passes millimetres), written with the
 *   invariant culture in round-trip form ("R"; NaN and infinities as "NaN", "Infinity",
 *   "-Infinity"); r, g, b and luminance are integers 0..255. Fields are separated by one space.
 *   The file holds the header as soon as the writer is created and is complete once Dispose has
 *   run. Lines starting with '#' are comments.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace RWCXWrapper
{
    /// <summary>
    /// Writes points to a point-cloud file (format in the comment at the top of this file).
    /// Thread-safe; each AddPointToCloud call is written as one block.
    /// </summary>
    public class RWCXCloudWriter : IDisposable
    {
        /// <summary>
        /// First line of every file.
        /// </summary>
        private const string FormatHeader = "# RWCX point cloud 1.0";

        /// <summary>
        /// Second line of every file: the meaning of the columns.
        /// </summary>
        private const string ColumnHeader = "# x y z r g b luminance";

        private readonly object _sync = new object();
        private StreamWriter _writer;

        /// <summary>
        /// Creates (or overwrites) the file and writes its header.
        /// </summary>
        /// <param name="path">Path of the file; its folder must exist.</param>
        /// <exception cref="ArgumentException">The path is null or empty.</exception>
        /// <exception cref="IOException">The file cannot be created.</exception>
        public RWCXCloudWriter(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("A file path is required.", nameof(path));
            }

            var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read);
            _writer = new StreamWriter(stream, new UTF8Encoding(false));
            _writer.NewLine = "\n";
            _writer.WriteLine(FormatHeader);
            _writer.WriteLine(ColumnHeader);
            _writer.Flush();
        }

        /// <summary>
        /// Appends the points of the list to the file.
        /// </summary>
        /// <param name="pointList">The points.</param>
        /// <exception cref="ArgumentNullException">The list is null.</exception>
        /// <exception cref="ObjectDisposedException">The writer has been disposed.</exception>
        public void AddPointToCloud(PointList pointList)
        {
            if (pointList == null)
            {
                throw new ArgumentNullException(nameof(pointList));
            }

            var block = new StringBuilder();
            foreach (var point in pointList.Points)
            {
                block.Append(point.X.ToString("R", CultureInfo.InvariantCulture)).Append(' ')
                     .Append(point.Y.ToString("R", CultureInfo.InvariantCulture)).Append(' ')
                     .Append(point.Z.ToString("R", CultureInfo.InvariantCulture)).Append(' ')
                     .Append(point.R.ToString(CultureInfo.InvariantCulture)).Append(' ')
                     .Append(point.G.ToString(CultureInfo.InvariantCulture)).Append(' ')
                     .Append(point.B.ToString(CultureInfo.InvariantCulture)).Append(' ')
                     .Append(point.Luminance.ToString(CultureInfo.InvariantCulture)).Append('\n');
            }

            lock (_sync)
            {
                if (_writer == null)
                {
                    throw new ObjectDisposedException(nameof(RWCXCloudWriter));
                }
                _writer.Write(block.ToString());
                _writer.Flush();
            }
        }

        /// <summary>
        /// Completes and closes the file. Further calls do nothing.
        /// </summary>
        public void Dispose()
        {
            lock (_sync)
            {
                if (_writer == null)
                {
                    return;
                }
                _writer.Dispose();
                _writer = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
