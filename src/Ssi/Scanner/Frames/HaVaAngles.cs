using System;
using System.Globalization;

namespace Brimeto.Ssi.Interfaces.Utilities.Types
{
    /// <summary>
    /// A horizontal and vertical angle pair in radians, used for frame corners and vertices.
    /// </summary>
    public struct HaVaAngles : IEquatable<HaVaAngles>
    {
        private readonly double _horizontalAngle;
        private readonly double _verticalAngle;

        /// <summary>
        /// Creates an angle pair.
        /// </summary>
        /// <param name="horizontalAngle">The horizontal angle in radians.</param>
        /// <param name="verticalAngle">The vertical (zenith) angle in radians.</param>
        public HaVaAngles(double horizontalAngle, double verticalAngle)
        {
            _horizontalAngle = horizontalAngle;
            _verticalAngle = verticalAngle;
        }

        /// <summary>
        /// The horizontal angle in radians.
        /// </summary>
        public double HorizontalAngle
        {
            get { return _horizontalAngle; }
        }

        /// <summary>
        /// The vertical (zenith) angle in radians.
        /// </summary>
        public double VerticalAngle
        {
            get { return _verticalAngle; }
        }

        /// <summary>
        /// Compares both angles exactly.
        /// </summary>
        public bool Equals(HaVaAngles other)
        {
            return _horizontalAngle.Equals(other._horizontalAngle) && _verticalAngle.Equals(other._verticalAngle);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is HaVaAngles && Equals((HaVaAngles)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCode.Combine(_horizontalAngle, _verticalAngle);
        }

        /// <summary>
        /// Equality of both angles.
        /// </summary>
        public static bool operator ==(HaVaAngles left, HaVaAngles right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality of either angle.
        /// </summary>
        public static bool operator !=(HaVaAngles left, HaVaAngles right)
        {
            return !left.Equals(right);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Ha={0} rad, Va={1} rad", _horizontalAngle, _verticalAngle);
        }
    }
}
