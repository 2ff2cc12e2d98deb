using System;

namespace Brimeto.Ssi.Interfaces.Scanner
{
    /// <summary>
    /// Scans a region with the instrument and delivers the points.
    /// </summary>
    /// <remarks>
    /// <see cref="StartScan"/> returns once the scan runs; points arrive through
    /// <see cref="ScanDataReceived"/>, progress through <see cref="ScanStatusUpdated"/>, and
    /// <see cref="ScanCompleted"/> tells that the scan completed (Idle), was suspended (Paused)
    /// or stopped (Stopped).
    /// </remarks>
    public interface ISsiScanner : ISsiInterface
    {
        /// <summary>
        /// Raised on every assignment of <see cref="ScanningState"/>.
        /// </summary>
        event EventHandler<ScanStateChangedEventArgs> ScanningStateChanged;

        /// <summary>
        /// Raised for each block of scanned points.
        /// </summary>
        event EventHandler<ScanDataEventArgs> ScanDataReceived;

        /// <summary>
        /// Raised with the progress of the running scan.
        /// </summary>
        event EventHandler<ScanStatusUpdateEventArgs> ScanStatusUpdated;

        /// <summary>
        /// Raised when a scan completes, is suspended or is stopped.
        /// </summary>
        event EventHandler<ScanCompleteEventArgs> ScanCompleted;

        /// <summary>
        /// Raised when the scanner has written a file (the point cloud of a scan).
        /// </summary>
        event EventHandler<ScanFileEventArgs> ScanFileCreated;

        /// <summary>
        /// State of the scanner.
        /// </summary>
        ScanState ScanningState { get; }

        /// <summary>
        /// The latest progress estimate of the running (or last) scan, or null before the first.
        /// </summary>
        IScanEstimate LatestScanEstimate { get; }

        /// <summary>
        /// Creates scan settings with the scanner's defaults.
        /// </summary>
        IScanParameter CreateScanParameter();

        /// <summary>
        /// Starts a scan with the given settings and returns once it runs.
        /// </summary>
        /// <exception cref="ArgumentNullException">The settings are null.</exception>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        /// <exception cref="SensorBusyException">A scan is already running.</exception>
        void StartScan(IScanParameter scanParameter);

        /// <summary>
        /// Suspends the running scan; <see cref="ScanCompleted"/> then reports it Paused. Does
        /// nothing unless a scan is running.
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        void SuspendScan();

        /// <summary>
        /// Resumes a suspended scan and returns once it runs again. Does nothing unless the scan
        /// is Paused.
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        /// <exception cref="SensorBusyException">A scan is running.</exception>
        void ResumeScan();

        /// <summary>
        /// Stops the running or suspended scan; <see cref="ScanCompleted"/> then reports it
        /// Stopped. Does nothing when no scan is running or suspended.
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        void StopScan();
    }
}
