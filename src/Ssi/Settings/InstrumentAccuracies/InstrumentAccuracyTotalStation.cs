using Brimeto.Ssi.Interfaces.InstrumentAccuracies;

namespace Brimeto.Ssi.DriverCommon.Interfaces.InstrumentAccuracies
{
    /// <summary>
    /// Stated accuracy of a total station for one profile.
    /// </summary>
    public sealed class InstrumentAccuracyTotalStation : IInstrumentAccuracyTotalStation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentAccuracyTotalStation"/> class.
        /// </summary>
        /// <param name="horizontalAngleAccuracy">Accuracy of the horizontal angle, in radians.</param>
        /// <param name="verticalAngleAccuracy">Accuracy of the vertical angle, in radians.</param>
        /// <param name="distanceAccuracyConstant">Constant part of the distance accuracy, in metres.</param>
        /// <param name="distanceAccuracyScaleFactor">Distance-proportional part as a scale factor
        /// (1 + ppm x 1e-6).</param>
        public InstrumentAccuracyTotalStation(double horizontalAngleAccuracy, double verticalAngleAccuracy, double distanceAccuracyConstant, double distanceAccuracyScaleFactor)
        {
            HorizontalAngleAccuracy = horizontalAngleAccuracy;
            VerticalAngleAccuracy = verticalAngleAccuracy;
            DistanceAccuracyConstant = distanceAccuracyConstant;
            DistanceAccuracyScaleFactor = distanceAccuracyScaleFactor;
        }

        /// <inheritdoc />
        public double HorizontalAngleAccuracy { get; }

        /// <inheritdoc />
        public double VerticalAngleAccuracy { get; }

        /// <inheritdoc />
        public double DistanceAccuracyConstant { get; }

        /// <inheritdoc />
        public double DistanceAccuracyScaleFactor { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Ha {0}, Va {1}, distance {2} m, scale {3}", HorizontalAngleAccuracy, VerticalAngleAccuracy, DistanceAccuracyConstant, DistanceAccuracyScaleFactor);
        }
    }
}
