using System;

namespace Brimeto.Ssi.Interfaces.Utilities.Time
{
    /// <summary>
    /// Time spent on, and left of, a long-running operation (scan, panorama).
    /// </summary>
    public interface ITimeEstimate
    {
        /// <summary>Time elapsed since the operation started.</summary>
        TimeSpan TimeElapsed { get; }

        /// <summary>Time expected until the operation ends; negative once the prediction is exceeded.</summary>
        TimeSpan RemainingDuration { get; }

        /// <summary>Expected total duration of the operation.</summary>
        TimeSpan PredictedDuration { get; }
    }

    /// <summary>
    /// Value implementation of <see cref="ITimeEstimate"/>.
    /// </summary>
    public class TimeEstimate : ITimeEstimate
    {
        /// <summary>
        /// Creates an estimate.
        /// </summary>
        public TimeEstimate(TimeSpan timeElapsed, TimeSpan remainingDuration, TimeSpan predictedDuration)
        {
            TimeElapsed = timeElapsed;
            RemainingDuration = remainingDuration;
            PredictedDuration = predictedDuration;
        }

        /// <inheritdoc />
        public TimeSpan TimeElapsed { get; }

        /// <inheritdoc />
        public TimeSpan RemainingDuration { get; }

        /// <inheritdoc />
        public TimeSpan PredictedDuration { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"elapsed {TimeElapsed}, remaining {RemainingDuration}, predicted {PredictedDuration}";
        }
    }
}
