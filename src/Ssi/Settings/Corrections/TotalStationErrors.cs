using Brimeto.Ssi.Interfaces.Corrections;

namespace Brimeto.Ssi.Interfaces.TotalStation.Corrections
{
    /// <summary>
    /// Zero-point offset of the tilt sensor (compensator index error), in radians.
    /// </summary>
    public interface ITiltOffset : IInstrumentError
    {
        /// <summary>
        /// Gets the offset along the trunnion axis, in radians.
        /// </summary>
        double Trunnion { get; }

        /// <summary>
        /// Gets the offset along the line of sight, in radians.
        /// </summary>
        double Sighting { get; }
    }

    /// <summary>
    /// Collimation error of the target tracker against the line of sight, in radians.
    /// </summary>
    public interface ITrackerCollimationError : IInstrumentError
    {
        /// <summary>
        /// Gets the horizontal component, in radians.
        /// </summary>
        double HorizontalAngle { get; }

        /// <summary>
        /// Gets the vertical component, in radians.
        /// </summary>
        double VerticalAngle { get; }
    }
}
