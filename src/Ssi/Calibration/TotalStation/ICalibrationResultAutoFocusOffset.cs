using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// The focus offsets computed by a focus calibration (auto-focus or laser focus), one per
    /// face.
    /// </summary>
    public interface ICalibrationResultAutoFocusOffset : ICalibrationResult
    {
        /// <summary>
        /// Offset measured in face 1.
        /// </summary>
        double OffsetFace1 { get; }

        /// <summary>
        /// Offset measured in face 2.
        /// </summary>
        double OffsetFace2 { get; }
    }
}
