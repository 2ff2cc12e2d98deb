using System.Globalization;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration
{
    /// <summary>
    /// Value implementation of <see cref="ICalibrationResultAutoFocusOffset"/>.
    /// </summary>
    public class CalibrationResultAutoFocusOffset : ICalibrationResultAutoFocusOffset
    {
        /// <summary>
        /// Creates the result.
        /// </summary>
        /// <param name="offsetFace1">Offset measured in face 1.</param>
        /// <param name="offsetFace2">Offset measured in face 2.</param>
        public CalibrationResultAutoFocusOffset(double offsetFace1, double offsetFace2)
        {
            OffsetFace1 = offsetFace1;
            OffsetFace2 = offsetFace2;
        }

        /// <inheritdoc />
        public double OffsetFace1 { get; }

        /// <inheritdoc />
        public double OffsetFace2 { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Focus offset face 1={0}, face 2={1}", OffsetFace1, OffsetFace2);
        }
    }
}
