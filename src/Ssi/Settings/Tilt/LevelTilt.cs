namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// One reading of the instrument's level sensor: the state of the sensor and the tilt along
    /// the trunnion axis and the line of sight, in radians.
    /// </summary>
    public sealed class LevelTilt
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LevelTilt"/> class.
        /// </summary>
        /// <param name="state">State of the tilt sensor when the values were read.</param>
        /// <param name="trunnion">Tilt along the trunnion axis, in radians.</param>
        /// <param name="sighting">Tilt along the line of sight, in radians.</param>
        public LevelTilt(TiltState state, double trunnion, double sighting)
        {
            State = state;
            Trunnion = trunnion;
            Sighting = sighting;
        }

        /// <summary>Gets the state of the tilt sensor when the values were read.</summary>
        public TiltState State { get; }

        /// <summary>Gets the tilt along the trunnion axis, in radians.</summary>
        public double Trunnion { get; }

        /// <summary>Gets the tilt along the line of sight, in radians.</summary>
        public double Sighting { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0} (trunnion {1}, sighting {2})", State, Trunnion, Sighting);
        }
    }
}
