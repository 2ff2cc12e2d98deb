using System.Globalization;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// Value implementation of <see cref="ICalibrationResultCollimationError"/>.
    /// </summary>
    public class CalibrationResultCollimationError : ICalibrationResultCollimationError
    {
        /// <summary>
        /// Creates the result.
        /// </summary>
        /// <param name="horizontalAngle">Horizontal collimation error in radians.</param>
        /// <param name="verticalAngle">Vertical collimation error in radians.</param>
        public CalibrationResultCollimationError(double horizontalAngle, double verticalAngle)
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
            return string.Format(CultureInfo.InvariantCulture, "Collimation error Ha={0} rad, Va={1} rad", HorizontalAngle, VerticalAngle);
        }
    }
}
