using Brimeto.Ssi.Interfaces.TotalStation.Corrections;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.InstrumentErrors
{
    /// <summary>
    /// Zero-point offset of the tilt sensor, as read from the instrument.
    /// </summary>
    public sealed class TiltOffset : ITiltOffset
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TiltOffset"/> class.
        /// </summary>
        /// <param name="trunnion">Offset along the trunnion axis, in radians.</param>
        /// <param name="sighting">Offset along the line of sight, in radians.</param>
        public TiltOffset(double trunnion, double sighting)
        {
            Trunnion = trunnion;
            Sighting = sighting;
        }

        /// <inheritdoc />
        public double Trunnion { get; }

        /// <inheritdoc />
        public double Sighting { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Tilt offset (trunnion {0}, sighting {1})", Trunnion, Sighting);
        }
    }

    /// <summary>
    /// Collimation error of the target tracker, as read from the instrument.
    /// </summary>
    public sealed class TrackerCollimationError : ITrackerCollimationError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TrackerCollimationError"/> class.
        /// </summary>
        /// <param name="horizontalAngle">Horizontal component, in radians.</param>
        /// <param name="verticalAngle">Vertical component, in radians.</param>
        public TrackerCollimationError(double horizontalAngle, double verticalAngle)
        {
            HorizontalAngle = horizontalAngle;
            VerticalAngle = verticalAngle;
        }

        /// <inheritdoc />
        public double HorizontalAngle { get; }

        /// <inheritdoc />
        public double VerticalAngle { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Tracker collimation error (Ha {0}, Va {1})", HorizontalAngle, VerticalAngle);
        }
    }
}
