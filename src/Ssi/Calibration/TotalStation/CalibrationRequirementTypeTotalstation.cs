using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Calibration requirement types of total stations.
    /// </summary>
    public static class CalibrationRequirementTypeTotalstation
    {
        /// <summary>
        /// Range of slope distance to the target; see <see cref="ICalibrationRequirementSlopeDistance"/>.
        /// </summary>
        public static readonly CalibrationRequirementType SlopeDistance = new CalibrationRequirementType("TotalStation.SlopeDistance");
    }
}
