using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// The slope distance to the target a calibration needs. Type
    /// <see cref="CalibrationRequirementTypeTotalstation.SlopeDistance"/>.
    /// </summary>
    public interface ICalibrationRequirementSlopeDistance : ICalibrationRequirement
    {
        /// <summary>
        /// Minimum slope distance in metres; NaN when there is no minimum.
        /// </summary>
        double SlopeDistanceMin { get; }

        /// <summary>
        /// Maximum slope distance in metres; NaN when there is no maximum.
        /// </summary>
        double SlopeDistanceMax { get; }
    }
}
