using System.Globalization;

namespace Brimeto.Ssi.Interfaces.Utilities.Point
{
    /// <summary>
    /// A point with Cartesian coordinates in metres, relative to the instrument.
    /// </summary>
    public class Cartesian3DPoint : ICartesian3DPoint
    {
        /// <summary>
        /// Creates the point.
        /// </summary>
        /// <param name="x">X coordinate in metres.</param>
        /// <param name="y">Y coordinate in metres.</param>
        /// <param name="z">Z coordinate in metres.</param>
        public Cartesian3DPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Creates a point with the coordinates of another one.
        /// </summary>
        protected Cartesian3DPoint(ICartesian3DPoint point)
            : this(point.X, point.Y, point.Z)
        {
        }

        /// <inheritdoc />
        public double X { get; }

        /// <inheritdoc />
        public double Y { get; }

        /// <inheritdoc />
        public double Z { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
        }
    }
}
