namespace Brimeto.Ssi.Interfaces.InstrumentAccuracies
{
    /// <summary>
    /// Stated accuracy of a sensor; see <see cref="IInstrumentAccuracyTotalStation"/>.
    /// </summary>
    public interface IInstrumentAccuracy
    {
    }

    /// <summary>
    /// Stated accuracy of a total station: angle accuracy, and distance accuracy as a constant
    /// plus a part proportional to the distance.
    /// </summary>
    public interface IInstrumentAccuracyTotalStation : IInstrumentAccuracy
    {
        /// <summary>
        /// Gets the accuracy of the horizontal angle, in radians.
        /// </summary>
        double HorizontalAngleAccuracy { get; }

        /// <summary>
        /// Gets the accuracy of the vertical angle, in radians.
        /// </summary>
        double VerticalAngleAccuracy { get; }

        /// <summary>
        /// Gets the constant part of the distance accuracy, in metres.
        /// </summary>
        double DistanceAccuracyConstant { get; }

        /// <summary>
        /// Gets the distance-proportional part of the distance accuracy as a scale factor
        /// (1 + ppm x 1e-6; 2 ppm gives 1.000002).
        /// </summary>
        double DistanceAccuracyScaleFactor { get; }
    }
}
