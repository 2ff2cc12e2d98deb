using System;
using Brimeto.Ssi.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// When the measurement was taken.
    /// </summary>
    public class TimeObservation : ITimeObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="time">The time of the measurement in UTC.</param>
        /// <param name="counter">The instrument's running number of the measurement.</param>
        public TimeObservation(DateTime time, long counter)
        {
            Time = time;
            Counter = counter;
        }

        /// <inheritdoc />
        public DateTime Time { get; private set; }

        /// <inheritdoc />
        public long Counter { get; private set; }
    }

    /// <summary>
    /// The measured direction.
    /// </summary>
    public class AngleObservation : IAngleObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="horizontalAngle">The horizontal angle in radians.</param>
        /// <param name="verticalAngle">The vertical angle in radians.</param>
        public AngleObservation(double horizontalAngle, double verticalAngle)
        {
            Angles = new SphericalAngles(horizontalAngle, verticalAngle);
        }

        /// <inheritdoc />
        public SphericalAngles Angles { get; private set; }
    }

    /// <summary>
    /// The instrument's angle accuracy for the measured direction.
    /// </summary>
    public class AngleAccuracyObservation : IAngleAccuracyObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="horizontalAngleAccuracy">Accuracy of the horizontal angle in radians.</param>
        /// <param name="verticalAngleAccuracy">Accuracy of the vertical angle in radians.</param>
        public AngleAccuracyObservation(double horizontalAngleAccuracy, double verticalAngleAccuracy)
        {
            HorizontalAngleAccuracy = horizontalAngleAccuracy;
            VerticalAngleAccuracy = verticalAngleAccuracy;
        }

        /// <inheritdoc />
        public double HorizontalAngleAccuracy { get; private set; }

        /// <inheritdoc />
        public double VerticalAngleAccuracy { get; private set; }
    }

    /// <summary>
    /// The precision reached by the measured direction.
    /// </summary>
    public class AnglePrecisionObservation : IAnglePrecisionObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="horizontalAnglePrecision">Precision of the horizontal angle in radians.</param>
        /// <param name="verticalAnglePrecision">Precision of the vertical angle in radians.</param>
        public AnglePrecisionObservation(double horizontalAnglePrecision, double verticalAnglePrecision)
        {
            HorizontalAnglePrecision = horizontalAnglePrecision;
            VerticalAnglePrecision = verticalAnglePrecision;
        }

        /// <inheritdoc />
        public double HorizontalAnglePrecision { get; private set; }

        /// <inheritdoc />
        public double VerticalAnglePrecision { get; private set; }
    }

    /// <summary>
    /// The precision reached across the line of sight.
    /// </summary>
    public class DirectionalPrecisionObservation : IDirectionalPrecisionObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="directionalPrecision">Standard deviation across the line of sight in metres.</param>
        public DirectionalPrecisionObservation(double directionalPrecision)
        {
            DirectionalPrecision = directionalPrecision;
        }

        /// <inheritdoc />
        public double DirectionalPrecision { get; private set; }
    }

    /// <summary>
    /// The measured distance.
    /// </summary>
    public class DistanceObservation : IDistanceObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="slopeDistance">The slope distance in metres.</param>
        public DistanceObservation(double slopeDistance)
        {
            SlopeDistance = slopeDistance;
        }

        /// <inheritdoc />
        public double SlopeDistance { get; private set; }
    }

    /// <summary>
    /// The instrument's distance accuracy for the measured distance.
    /// </summary>
    public class DistanceAccuracyObservation : IDistanceAccuracyObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="distanceAccuracy">Accuracy of the distance in metres.</param>
        public DistanceAccuracyObservation(double distanceAccuracy)
        {
            DistanceAccuracy = distanceAccuracy;
        }

        /// <inheritdoc />
        public double DistanceAccuracy { get; private set; }
    }

    /// <summary>
    /// The precision reached by the measured distance.
    /// </summary>
    public class DistancePrecisionObservation : IDistancePrecisionObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="distancePrecision">Precision of the distance in metres.</param>
        public DistancePrecisionObservation(double distancePrecision)
        {
            DistancePrecision = distancePrecision;
        }

        /// <inheritdoc />
        public double DistancePrecision { get; private set; }
    }

    /// <summary>
    /// The instrument tilt during the measurement.
    /// </summary>
    public class TiltObservation : ITiltObservation
    {
        /// <summary>
        /// Creates the observation.
        /// </summary>
        /// <param name="trunnion">Tilt across the telescope axis in radians.</param>
        /// <param name="sighting">Tilt along the line of sight in radians.</param>
        /// <param name="state">The state of the tilt sensor.</param>
        public TiltObservation(double trunnion, double sighting, TiltState state)
        {
            Trunnion = trunnion;
            Sighting = sighting;
            State = state;
        }

        /// <inheritdoc />
        public double Trunnion { get; private set; }

        /// <inheritdoc />
        public double Sighting { get; private set; }

        /// <inheritdoc />
        public TiltState State { get; private set; }
    }
}
