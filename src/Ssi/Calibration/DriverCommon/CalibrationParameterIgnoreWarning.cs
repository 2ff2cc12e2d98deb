using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// Value implementation of <see cref="ICalibrationParameterIgnoreWarning"/>.
    /// </summary>
    public class CalibrationParameterIgnoreWarning : ICalibrationParameterIgnoreWarning
    {
        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="ignore">True to ignore warnings.</param>
        public CalibrationParameterIgnoreWarning(bool ignore)
        {
            Ignore = ignore;
        }

        /// <inheritdoc />
        public CalibrationParameterType ParameterType
        {
            get { return CalibrationParameterType.IgnoreWarning; }
        }

        /// <inheritdoc />
        public bool Ignore { get; set; }
    }
}
