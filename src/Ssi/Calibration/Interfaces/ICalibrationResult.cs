namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// A value computed by a calibration, shown in its result step before it is saved.
    /// </summary>
    public interface ICalibrationResult
    {
    }

    /// <summary>
    /// A collimation error computed by a calibration, as horizontal and vertical angle.
    /// </summary>
    public interface ICalibrationResultCollimationError : ICalibrationResult
    {
        /// <summary>
        /// Horizontal collimation error in radians.
        /// </summary>
        double HorizontalAngle { get; }

        /// <summary>
        /// Vertical collimation (index) error in radians.
        /// </summary>
        double VerticalAngle { get; }
    }
}
