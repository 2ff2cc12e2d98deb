using System;
using System.Globalization;

namespace Brimeto.Ssi
{
    /// <summary>
    /// A direction given by a horizontal and a vertical angle, both in radians. The vertical angle
    /// is a zenith angle: 0 points up, π/2 is horizontal in face 1 and values above π belong to
    /// face 2.
    /// </summary>
    /// <remarks>
    /// This is the one direction type of the SSI API: idle angles, turn-to parameters and angle
    /// observations all use it.
    /// </remarks>
    public struct SphericalAngles : IEquatable<SphericalAngles>
    {
        /// <summary>
        /// Both angles zero.
        /// </summary>
        public static readonly SphericalAngles Empty = new SphericalAngles(0.0, 0.0);

        private readonly double _horizontalAngle;
        private readonly double _verticalAngle;

        /// <summary>
        /// Creates a direction from its two angles.
        /// </summary>
        /// <param name="horizontalAngle">The horizontal angle in radians.</param>
        /// <param name="verticalAngle">The vertical (zenith) angle in radians.</param>
        public SphericalAngles(double horizontalAngle, double verticalAngle)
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
        public bool Equals(SphericalAngles other)
        {
            return _horizontalAngle.Equals(other._horizontalAngle) && _verticalAngle.Equals(other._verticalAngle);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is SphericalAngles && Equals((SphericalAngles)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCode.Combine(_horizontalAngle, _verticalAngle);
        }

        /// <summary>
        /// Equality of both angles.
        /// </summary>
        public static bool operator ==(SphericalAngles left, SphericalAngles right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality of either angle.
        /// </summary>
        public static bool operator !=(SphericalAngles left, SphericalAngles right)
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
