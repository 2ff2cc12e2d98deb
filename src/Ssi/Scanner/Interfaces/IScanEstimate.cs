using Brimeto.Ssi.Interfaces.Utilities.Time;

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// Time and number of points of a scan: predicted before it starts, and updated while it
    /// runs.
    /// </summary>
    public interface IScanEstimate
    {
        /// <summary>
        /// Time elapsed, remaining and predicted in all.
        /// </summary>
        ITimeEstimate TimeEstimate { get; }

        /// <summary>
        /// Points scanned so far.
        /// </summary>
        int PointsNumberScanned { get; }

        /// <summary>
        /// Points still to scan.
        /// </summary>
        int PointsNumberRemaining { get; }

        /// <summary>
        /// Points predicted in all.
        /// </summary>
        int PointsNumberPredicted { get; }
    }
}
