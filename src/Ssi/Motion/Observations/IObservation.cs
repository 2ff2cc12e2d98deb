using System;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// One observed quantity of a measurement (time, angles, distance, tilt …). The concrete kind
    /// is given by the observation interface the object implements.
    /// </summary>
    public interface IObservation
    {
    }

    /// <summary>
    /// The observations of one measurement, at most one of each kind.
    /// </summary>
    public interface IObservationContainer
    {
        /// <summary>
        /// Whether the container holds an observation of the given kind.
        /// </summary>
        /// <typeparam name="T">The observation interface, e.g. <see cref="IAngleObservation"/>.</typeparam>
        bool HasObservation<T>() where T : IObservation;

        /// <summary>
        /// Returns the observation of the given kind.
        /// </summary>
        /// <typeparam name="T">The observation interface, e.g. <see cref="IAngleObservation"/>.</typeparam>
        /// <exception cref="InvalidOperationException">The container holds no observation of that kind.</exception>
        T GetObservation<T>() where T : IObservation;
    }

    /// <summary>
    /// When the measurement was taken.
    /// </summary>
    public interface ITimeObservation : IObservation
    {
        /// <summary>
        /// The time of the measurement in UTC.
        /// </summary>
        DateTime Time { get; }

        /// <summary>
        /// The instrument's running number of the measurement.
        /// </summary>
        long Counter { get; }
    }

    /// <summary>
    /// The measured direction.
    /// </summary>
    public interface IAngleObservation : IObservation
    {
        /// <summary>
        /// Horizontal and vertical angle in radians.
        /// </summary>
        SphericalAngles Angles { get; }
    }

    /// <summary>
    /// The instrument's angle accuracy (standard deviation) for the measured direction.
    /// </summary>
    public interface IAngleAccuracyObservation : IObservation
    {
        /// <summary>
        /// Accuracy of the horizontal angle in radians.
        /// </summary>
        double HorizontalAngleAccuracy { get; }

        /// <summary>
        /// Accuracy of the vertical angle in radians.
        /// </summary>
        double VerticalAngleAccuracy { get; }
    }

    /// <summary>
    /// The precision (standard deviation) reached by the measured direction.
    /// </summary>
    public interface IAnglePrecisionObservation : IObservation
    {
        /// <summary>
        /// Precision of the horizontal angle in radians.
        /// </summary>
        double HorizontalAnglePrecision { get; }

        /// <summary>
        /// Precision of the vertical angle in radians.
        /// </summary>
        double VerticalAnglePrecision { get; }
    }

    /// <summary>
    /// The precision reached across the line of sight.
    /// </summary>
    public interface IDirectionalPrecisionObservation : IObservation
    {
        /// <summary>
        /// Standard deviation across the line of sight in metres.
        /// </summary>
        double DirectionalPrecision { get; }
    }

    /// <summary>
    /// The measured distance.
    /// </summary>
    public interface IDistanceObservation : IObservation
    {
        /// <summary>
        /// The slope distance in metres.
        /// </summary>
        double SlopeDistance { get; }
    }

    /// <summary>
    /// The instrument's distance accuracy for the measured distance.
    /// </summary>
    public interface IDistanceAccuracyObservation : IObservation
    {
        /// <summary>
        /// Accuracy (standard deviation) of the distance in metres.
        /// </summary>
        double DistanceAccuracy { get; }
    }

    /// <summary>
    /// The precision reached by the measured distance.
    /// </summary>
    public interface IDistancePrecisionObservation : IObservation
    {
        /// <summary>
        /// Precision (standard deviation) of the distance in metres.
        /// </summary>
        double DistancePrecision { get; }
    }

    /// <summary>
    /// The instrument tilt during the measurement.
    /// </summary>
    public interface ITiltObservation : IObservation
    {
        /// <summary>
        /// Tilt across the telescope axis (trunnion direction) in radians.
        /// </summary>
        double Trunnion { get; }

        /// <summary>
        /// Tilt along the line of sight in radians.
        /// </summary>
        double Sighting { get; }

        /// <summary>
        /// The state of the tilt sensor.
        /// </summary>
        TiltState State { get; }
    }
}
