namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// A condition the instrument must meet for a calibration (for example a minimum distance to
    /// the target). Obtained from the calibration's GetCalibrationRequirement.
    /// </summary>
    public interface ICalibrationRequirement
    {
        /// <summary>
        /// The type of the requirement.
        /// </summary>
        CalibrationRequirementType RequirementType { get; }
    }
}
