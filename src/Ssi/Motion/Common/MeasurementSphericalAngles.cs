using System;

namespace Brimeto.Ssi.Interfaces.TotalStation.Measurement
{
    /// <summary>
    /// The <see cref="Brimeto.Ssi.SphericalAngles"/> direction under its measurement name. It holds the
    /// same two angles and converts implicitly in both directions, so values can be passed between
    /// the two names without loss.
    /// </summary>
    public struct SphericalAngles : IEquatable<SphericalAngles>
    {
        /// <summary>
        /// Both angles zero.
        /// </summary>
        public static readonly SphericalAngles Empty = new SphericalAngles(0.0, 0.0);

        private readonly Brimeto.Ssi.SphericalAngles _angles;

        /// <summary>
        /// Creates a direction from its two angles.
        /// </summary>
        /// <param name="horizontalAngle">The horizontal angle in radians.</param>
        /// <param name="verticalAngle">The vertical (zenith) angle in radians.</param>
        public SphericalAngles(double horizontalAngle, double verticalAngle)
        {
            _angles = new Brimeto.Ssi.SphericalAngles(horizontalAngle, verticalAngle);
        }

        /// <summary>
        /// The horizontal angle in radians.
        /// </summary>
        public double HorizontalAngle
        {
            get { return _angles.HorizontalAngle; }
        }

        /// <summary>
        /// The vertical (zenith) angle in radians.
        /// </summary>
        public double VerticalAngle
        {
            get { return _angles.VerticalAngle; }
        }

        /// <summary>
        /// Converts from the SSI direction.
        /// </summary>
        public static implicit operator SphericalAngles(Brimeto.Ssi.SphericalAngles angles)
        {
            return new SphericalAngles(angles.HorizontalAngle, angles.VerticalAngle);
        }

        /// <summary>
        /// Converts to the SSI direction.
        /// </summary>
        public static implicit operator Brimeto.Ssi.SphericalAngles(SphericalAngles angles)
        {
            return angles._angles;
        }

        /// <summary>
        /// Compares both angles exactly.
        /// </summary>
        public bool Equals(SphericalAngles other)
        {
            return _angles.Equals(other._angles);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is SphericalAngles && Equals((SphericalAngles)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _angles.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _angles.ToString();
        }
    }
}
