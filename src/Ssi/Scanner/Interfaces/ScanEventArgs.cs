using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Files;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.Utilities.Point;

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// Data of <see cref="ISsiScanner.ScanDataReceived"/>: a block of scanned points.
    /// </summary>
    public class ScanDataEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        public ScanDataEventArgs(IEnumerable<I3DPoint> points, PointFormatType pointFormatType)
        {
            Points = points ?? throw new ArgumentNullException(nameof(points));
            PointFormatType = pointFormatType;
        }

        /// <summary>
        /// The points of the block.
        /// </summary>
        public IEnumerable<I3DPoint> Points { get; }

        /// <summary>
        /// The form of the points.
        /// </summary>
        public PointFormatType PointFormatType { get; }
    }

    /// <summary>
    /// Data of <see cref="ISsiScanner.ScanStatusUpdated"/>: the progress of the running scan.
    /// </summary>
    public class ScanStatusUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        public ScanStatusUpdateEventArgs(IScanEstimate estimate, double progress)
        {
            Estimate = estimate ?? throw new ArgumentNullException(nameof(estimate));
            Progress = progress;
        }

        /// <summary>
        /// The current estimate of time and points.
        /// </summary>
        public IScanEstimate Estimate { get; }

        /// <summary>
        /// Progress from 0 (started) to 1 (done).
        /// </summary>
        public double Progress { get; }
    }

    /// <summary>
    /// Data of <see cref="ISsiScanner.ScanCompleted"/>: how a scan ended.
    /// </summary>
    public class ScanCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        public ScanCompleteEventArgs(ScanState scanState, SsiException exception)
        {
            ScanState = scanState;
            Exception = exception;
        }

        /// <summary>
        /// The state the scan ended in: Idle (completed), Paused (suspended) or Stopped.
        /// </summary>
        public ScanState ScanState { get; }

        /// <summary>
        /// The error that spoiled the scan, or null.
        /// </summary>
        public SsiException Exception { get; }
    }

    /// <summary>
    /// Data of <see cref="ISsiScanner.ScanFileCreated"/>: a file the scanner has written.
    /// </summary>
    public class ScanFileEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        public ScanFileEventArgs(IFileInfo fileInfo)
        {
            FileInfo = fileInfo ?? throw new ArgumentNullException(nameof(fileInfo));
        }

        /// <summary>
        /// The file.
        /// </summary>
        public IFileInfo FileInfo { get; }
    }

    /// <summary>
    /// Data of <see cref="ISsiScanner.ScanningStateChanged"/>.
    /// </summary>
    public class ScanStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        public ScanStateChangedEventArgs(ScanState scanState, ScanState previousScanState)
        {
            ScanState = scanState;
            PreviousScanState = previousScanState;
        }

        /// <summary>
        /// The new state.
        /// </summary>
        public ScanState ScanState { get; }

        /// <summary>
        /// The state before.
        /// </summary>
        public ScanState PreviousScanState { get; }
    }
}
