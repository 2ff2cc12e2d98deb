namespace Brimeto.Ssi.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// A measurement was taken but is not valid. The observations that were obtained are kept in
    /// Observations; the flags tell why the measurement is invalid.
    /// </summary>
    public class InvalidMeasurementException : SsiException
    {
        public InvalidMeasurementException(IObservationContainer observations)
            : this(observations, false, false, false, false)
        {
        }

        public InvalidMeasurementException(IObservationContainer observations, bool tiltOutOfRange)
            : this(observations, tiltOutOfRange, false, false, false)
        {
        }

        public InvalidMeasurementException(IObservationContainer observations, bool tiltOutOfRange, bool precisionNotReached, bool distanceInvalid, bool anglesInvalid)
            : base(BuildMessage("Invalid measurement", tiltOutOfRange, precisionNotReached, distanceInvalid, anglesInvalid))
        {
            Observations = observations;
            TiltOutOfRange = tiltOutOfRange;
            PrecisionNotReached = precisionNotReached;
            DistanceInvalid = distanceInvalid;
            AnglesInvalid = anglesInvalid;
        }

        /// <summary>
        /// The observations obtained before the measurement was found invalid (may be incomplete).
        /// </summary>
        public IObservationContainer Observations { get; }

        /// <summary>
        /// The instrument tilt was out of the compensator range.
        /// </summary>
        public bool TiltOutOfRange { get; }

        /// <summary>
        /// The requested precision (standard deviation) was not reached.
        /// </summary>
        public bool PrecisionNotReached { get; }

        /// <summary>
        /// The distance is missing or invalid.
        /// </summary>
        public bool DistanceInvalid { get; }

        /// <summary>
        /// The angles are missing or invalid.
        /// </summary>
        public bool AnglesInvalid { get; }

        internal static string BuildMessage(string text, bool tiltOutOfRange, bool precisionNotReached, bool distanceInvalid, bool anglesInvalid)
        {
            string reasons = string.Empty;
            if (tiltOutOfRange)
            {
                reasons += " Tilt out of range.";
            }
            if (precisionNotReached)
            {
                reasons += " Precision not reached.";
            }
            if (distanceInvalid)
            {
                reasons += " Distance invalid.";
            }
            if (anglesInvalid)
            {
                reasons += " Angles invalid.";
            }
            return text + "." + reasons;
        }
    }

    /// <summary>
    /// Tracking delivered observations that are not valid; they are attached together with the
    /// reasons.
    /// </summary>
    public class InvalidTrackingObservationsException : SsiException
    {
        public InvalidTrackingObservationsException(IObservationContainer observations, bool tiltOutOfRange, bool precisionNotReached, bool distanceInvalid, bool anglesInvalid)
            : base(InvalidMeasurementException.BuildMessage("Invalid tracking observations", tiltOutOfRange, precisionNotReached, distanceInvalid, anglesInvalid))
        {
            Observations = observations;
            TiltOutOfRange = tiltOutOfRange;
            PrecisionNotReached = precisionNotReached;
            DistanceInvalid = distanceInvalid;
            AnglesInvalid = anglesInvalid;
        }

        /// <summary>
        /// The tracking observations that were found invalid.
        /// </summary>
        public IObservationContainer Observations { get; }

        public bool TiltOutOfRange { get; }

        public bool PrecisionNotReached { get; }

        public bool DistanceInvalid { get; }

        public bool AnglesInvalid { get; }
    }
}
