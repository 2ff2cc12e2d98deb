using System;
using System.Globalization;

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// Range of distances (metres from the instrument) of the points a scan keeps. A maximum of
    /// 0 means no limit.
    /// </summary>
    public sealed class ScanLimit
    {
        /// <summary>
        /// Creates the limits.
        /// </summary>
        /// <param name="minimumDistance">Smallest distance kept, in metres.</param>
        /// <param name="maximumDistance">Largest distance kept, in metres; 0 for no limit.</param>
        /// <exception cref="ArgumentException">A distance is negative or not finite, or the
        /// minimum exceeds a non-zero maximum.</exception>
        public ScanLimit(double minimumDistance, double maximumDistance)
        {
            if (!double.IsFinite(minimumDistance) || minimumDistance < 0 || !double.IsFinite(maximumDistance) || maximumDistance < 0)
            {
                throw new ArgumentException("Scan limits must be finite distances of at least 0.");
            }
            if (maximumDistance > 0 && minimumDistance > maximumDistance)
            {
                throw new ArgumentException("The minimum scan distance exceeds the maximum.");
            }
            MinimumDistance = minimumDistance;
            MaximumDistance = maximumDistance;
        }

        /// <summary>
        /// Smallest distance kept, in metres.
        /// </summary>
        public double MinimumDistance { get; }

        /// <summary>
        /// Largest distance kept, in metres; 0 for no limit.
        /// </summary>
        public double MaximumDistance { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "[{0} m, {1} m]", MinimumDistance, MaximumDistance);
        }
    }
}
