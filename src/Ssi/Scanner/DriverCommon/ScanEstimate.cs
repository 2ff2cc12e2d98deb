using System;
using System.Globalization;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Utilities.Time;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner
{
    /// <summary>
    /// Value implementation of <see cref="IScanEstimate"/>.
    /// </summary>
    public class ScanEstimate : IScanEstimate
    {
        /// <summary>
        /// Creates the estimate of a scan that has not started: nothing elapsed or scanned yet.
        /// </summary>
        /// <param name="predictedDuration">Predicted duration of the scan.</param>
        /// <param name="pointsPredicted">Predicted number of points.</param>
        public ScanEstimate(TimeSpan predictedDuration, int pointsPredicted)
            : this(new TimeEstimate(TimeSpan.Zero, predictedDuration, predictedDuration), 0, pointsPredicted, pointsPredicted)
        {
        }

        /// <summary>
        /// Creates the estimate of a running scan.
        /// </summary>
        /// <param name="timeEstimate">Time elapsed, remaining and predicted.</param>
        /// <param name="pointsScanned">Points scanned so far.</param>
        /// <param name="pointsRemaining">Points still to scan.</param>
        /// <param name="pointsPredicted">Points predicted in all.</param>
        public ScanEstimate(ITimeEstimate timeEstimate, int pointsScanned, int pointsRemaining, int pointsPredicted)
        {
            TimeEstimate = timeEstimate ?? throw new ArgumentNullException(nameof(timeEstimate));
            PointsNumberScanned = pointsScanned;
            PointsNumberRemaining = pointsRemaining;
            PointsNumberPredicted = pointsPredicted;
        }

        /// <inheritdoc />
        public ITimeEstimate TimeEstimate { get; }

        /// <inheritdoc />
        public int PointsNumberScanned { get; }

        /// <inheritdoc />
        public int PointsNumberRemaining { get; }

        /// <inheritdoc />
        public int PointsNumberPredicted { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} of {1} points, {2}", PointsNumberScanned, PointsNumberPredicted, TimeEstimate);
        }
    }
}
