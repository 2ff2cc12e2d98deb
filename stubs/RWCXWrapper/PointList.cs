/*
 * Part of the stand-in for the RWCX point-cloud writer library (see RWCXCloudWriter.cs):
 * the batch of points that the scanner hands to the writer.
 */
using System.Collections.Generic;

namespace RWCXWrapper
{
    /// <summary>
    /// A batch of points handed to <see cref="RWCXCloudWriter.AddPointToCloud"/>: coordinates as
    /// single-precision floats (the scanner passes millimetres), colour and luminance as bytes.
    /// </summary>
    public class PointList
    {
        private readonly List<CloudPoint> _points = new List<CloudPoint>();

        /// <summary>
        /// Appends a point.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="z">Z coordinate.</param>
        /// <param name="r">Red component (0 when the point has no colour).</param>
        /// <param name="g">Green component.</param>
        /// <param name="b">Blue component.</param>
        /// <param name="luminance">Luminance (0 when the point has none).</param>
        public void Add(float x, float y, float z, byte r, byte g, byte b, byte luminance)
        {
            _points.Add(new CloudPoint(x, y, z, r, g, b, luminance));
        }

        /// <summary>
        /// The points in the order they were added.
        /// </summary>
        internal IReadOnlyList<CloudPoint> Points
        {
            get { return _points; }
        }
    }

    /// <summary>
    /// One point of a <see cref="PointList"/>.
    /// </summary>
    internal readonly struct CloudPoint
    {
        public CloudPoint(float x, float y, float z, byte r, byte g, byte b, byte luminance)
        {
            X = x;
            Y = y;
            Z = z;
            R = r;
            G = g;
            B = b;
            Luminance = luminance;
        }

        public float X { get; }

        public float Y { get; }

        public float Z { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public byte Luminance { get; }
    }
}
