namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// A parameter of a calibration run; created by the calibration's CreateParameter and passed
    /// to RunCalibrationBlocking / BeginRunCalibration.
    /// </summary>
    public interface ICalibrationParameter
    {
        /// <summary>
        /// The type of the parameter.
        /// </summary>
        CalibrationParameterType ParameterType { get; }
    }

    /// <summary>
    /// Tells a calibration to ignore warnings (an unsuitable position or distance) and keep the
    /// result. Type <see cref="CalibrationParameterType.IgnoreWarning"/>.
    /// </summary>
    public interface ICalibrationParameterIgnoreWarning : ICalibrationParameter
    {
        /// <summary>
        /// True to ignore warnings; false (the default) stops the calibration on a warning.
        /// </summary>
        bool Ignore { get; set; }
    }
}
