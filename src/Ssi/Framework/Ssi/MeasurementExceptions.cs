namespace Brimeto.Ssi.Interfaces.TotalStation.Observations
{
    /// <summary>
    /// Base of the exceptions for observations that were obtained but are not valid. The
    /// observations are kept in Observations; the flags tell why they are invalid, and the
    /// message lists the same reasons.
    /// </summary>
    public abstract class InvalidObservationsException : SsiException
    {
        protected InvalidObservationsException(string text, IObservationContainer observations, bool tiltOutOfRange, bool precisionNotReached, bool distanceInvalid, bool anglesInvalid)
            : base(BuildMessage(text, tiltOutOfRange, precisionNotReached, distanceInvalid, anglesInvalid))
        {
            Observations = observations;
            TiltOutOfRange = tiltOutOfRange;
            PrecisionNotReached = precisionNotReached;
            DistanceInvalid = distanceInvalid;
            AnglesInvalid = anglesInvalid;
        }

        /// <summary>
        /// The observations that were found invalid (may be incomplete).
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

        private static string BuildMessage(string text, bool tiltOutOfRange, bool precisionNotReached, bool distanceInvalid, bool anglesInvalid)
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
    /// A measurement was taken but is not valid. The observations that were obtained before it
    /// was found invalid are kept in Observations.
    /// </summary>
    public class InvalidMeasurementException : InvalidObservationsException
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
            : base("Invalid measurement", observations, tiltOutOfRange, precisionNotReached, distanceInvalid, anglesInvalid)
        {
        }
    }

    /// <summary>
    /// Tracking delivered observations that are not valid; they are attached together with the
    /// reasons.
    /// </summary>
    public class InvalidTrackingObservationsException : InvalidObservationsException
    {
        public InvalidTrackingObservationsException(IObservationContainer observations, bool tiltOutOfRange, bool precisionNotReached, bool distanceInvalid, bool anglesInvalid)
            : base("Invalid tracking observations", observations, tiltOutOfRange, precisionNotReached, distanceInvalid, anglesInvalid)
        {
        }
    }
}
