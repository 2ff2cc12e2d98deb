using System;
using System.Collections.Generic;
using System.Threading;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Interfaces.Files;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.Utilities.Point;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Scanner
{
    /// <summary>
    /// Base of an <see cref="ISsiScanner"/> implementation. It keeps the scanning state and the
    /// latest estimate, raises the events the driver fires, and runs the public scan control:
    /// each of <see cref="StartScan"/>, <see cref="SuspendScan"/>, <see cref="ResumeScan"/> and
    /// <see cref="StopScan"/> calls the matching protected *Core method that the driver implements
    /// with its instrument requests. <see cref="SuspendScan"/> and <see cref="StopScan"/> check the
    /// connection and the state first, <see cref="StartScan"/> only that no scan is starting,
    /// running or resuming; the *Core methods make the other checks.
    /// </summary>
    public abstract class SsiScannerBase : ISsiScanner
    {
        private readonly object _stateSync = new object();
        private ScanState _scanningState = ScanState.Idle;
        private volatile IScanEstimate _latestScanEstimate;

        /// <summary>
        /// Creates the scanner of a sensor.
        /// </summary>
        /// <param name="sensor">The sensor the scanner belongs to.</param>
        protected SsiScannerBase(ISensor sensor)
        {
            Sensor = sensor ?? throw new ArgumentNullException(nameof(sensor));
        }

        /// <inheritdoc />
        public event EventHandler<ScanStateChangedEventArgs> ScanningStateChanged;

        /// <inheritdoc />
        public event EventHandler<ScanDataEventArgs> ScanDataReceived;

        /// <inheritdoc />
        public event EventHandler<ScanStatusUpdateEventArgs> ScanStatusUpdated;

        /// <inheritdoc />
        public event EventHandler<ScanCompleteEventArgs> ScanCompleted;

        /// <inheritdoc />
        public event EventHandler<ScanFileEventArgs> ScanFileCreated;

        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeScanner.Scanner; }
        }

        /// <summary>
        /// The sensor the scanner belongs to.
        /// </summary>
        protected ISensor Sensor { get; }

        /// <summary>
        /// State of the scanner. Every assignment raises <see cref="ScanningStateChanged"/>,
        /// also when the value does not change.
        /// </summary>
        public virtual ScanState ScanningState
        {
            get
            {
                lock (_stateSync)
                {
                    return _scanningState;
                }
            }
            protected set
            {
                ScanState previous;
                lock (_stateSync)
                {
                    previous = _scanningState;
                    _scanningState = value;
                }
                ScanningStateChanged?.Invoke(this, new ScanStateChangedEventArgs(value, previous));
            }
        }

        /// <inheritdoc />
        public IScanEstimate LatestScanEstimate
        {
            get { return _latestScanEstimate; }
            protected set { _latestScanEstimate = value; }
        }

        /// <inheritdoc />
        public abstract IScanParameter CreateScanParameter();

        /// <summary>
        /// Starts a scan: checks that no scan is starting, running or resuming, calls
        /// <see cref="StartScanCore"/> (which checks the connection and the settings), then
        /// forgets the estimate of the previous scan (which the driver may still use to report
        /// that scan's file), unless the new scan has already reported one.
        /// </summary>
        /// <exception cref="ArgumentNullException">The settings are null.</exception>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        /// <exception cref="SensorBusyException">A scan is starting, running or resuming.</exception>
        public void StartScan(IScanParameter scanParameter)
        {
            var state = ScanningState;
            if (state == ScanState.Starting || state == ScanState.Scanning || state == ScanState.Resuming)
            {
                throw new SensorBusyException("A scan is already running.");
            }

            var previousEstimate = _latestScanEstimate;
            StartScanCore(scanParameter);
            // The scan runs once StartScanCore returns; an estimate it has reported already stays.
            Interlocked.CompareExchange(ref _latestScanEstimate, null, previousEstimate);
        }

        /// <summary>
        /// Suspends the running scan by <see cref="SuspendScanCore"/>; does nothing unless the
        /// state is Scanning. The driver reports the suspension when the instrument confirms it
        /// (state Paused, <see cref="FireScanComplete(SsiException)"/>).
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        public void SuspendScan()
        {
            CheckConnected();
            if (ScanningState != ScanState.Scanning)
            {
                return;
            }
            SuspendScanCore();
        }

        /// <summary>
        /// Resumes a suspended scan by <see cref="ResumeScanCore"/>, which does nothing unless the
        /// state is Paused.
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        /// <exception cref="SensorBusyException">A scan is running.</exception>
        public void ResumeScan()
        {
            ResumeScanCore();
        }

        /// <summary>
        /// Stops the scan by <see cref="StopScanCore"/>; does nothing when the state is Idle or
        /// Stopped. The driver reports the stop when the instrument confirms it (state Stopped,
        /// <see cref="FireScanComplete(SsiException)"/>).
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        public void StopScan()
        {
            CheckConnected();
            var state = ScanningState;
            if (state == ScanState.Idle || state == ScanState.Stopped)
            {
                return;
            }
            StopScanCore();
        }

        /// <summary>
        /// Reports a block of scanned points (<see cref="ScanDataReceived"/>). Called by the
        /// driver as the points arrive.
        /// </summary>
        /// <param name="pointSet">The points.</param>
        /// <param name="format">Their form.</param>
        public virtual void FireScanDataEvent(IEnumerable<I3DPoint> pointSet, PointFormatType format)
        {
            if (pointSet == null)
            {
                throw new ArgumentNullException(nameof(pointSet));
            }
            ScanDataReceived?.Invoke(this, new ScanDataEventArgs(pointSet, format));
        }

        /// <summary>
        /// Keeps the estimate as <see cref="LatestScanEstimate"/> and reports the progress
        /// (<see cref="ScanStatusUpdated"/>).
        /// </summary>
        /// <param name="estimate">The current estimate.</param>
        /// <param name="progress">Progress from 0 to 1.</param>
        protected internal void FireScanStatusUpdateEvent(IScanEstimate estimate, double progress)
        {
            if (estimate == null)
            {
                throw new ArgumentNullException(nameof(estimate));
            }
            LatestScanEstimate = estimate;
            ScanStatusUpdated?.Invoke(this, new ScanStatusUpdateEventArgs(estimate, progress));
        }

        /// <summary>
        /// Reports the end of a scan (<see cref="ScanCompleted"/>) in the current
        /// <see cref="ScanningState"/>, with the error that spoiled it or null; set the state
        /// first.
        /// </summary>
        protected internal void FireScanComplete(SsiException exception)
        {
            ScanCompleted?.Invoke(this, new ScanCompleteEventArgs(ScanningState, exception));
        }

        /// <summary>
        /// Reports a file the scanner has written (<see cref="ScanFileCreated"/>).
        /// </summary>
        protected internal void FireScanFileEvent(IFileInfo fileInfo)
        {
            if (fileInfo == null)
            {
                throw new ArgumentNullException(nameof(fileInfo));
            }
            ScanFileCreated?.Invoke(this, new ScanFileEventArgs(fileInfo));
        }

        /// <summary>
        /// Checks the connection and the settings, starts the scan on the instrument and sets
        /// <see cref="ScanningState"/> (Starting, then Scanning, or back to Idle on failure).
        /// </summary>
        /// <exception cref="ArgumentNullException">The settings are null.</exception>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        protected abstract void StartScanCore(IScanParameter scanParameter);

        /// <summary>
        /// Asks the instrument to suspend the running scan.
        /// </summary>
        protected abstract void SuspendScanCore();

        /// <summary>
        /// Checks the connection and the state, resumes the suspended scan on the instrument and
        /// sets <see cref="ScanningState"/> (Resuming, then Scanning, or back to Paused on
        /// failure); does nothing unless the state is Paused.
        /// </summary>
        /// <exception cref="NotConnectedException">The sensor is not connected.</exception>
        /// <exception cref="SensorBusyException">A scan is running.</exception>
        protected abstract void ResumeScanCore();

        /// <summary>
        /// Asks the instrument to stop the scan.
        /// </summary>
        protected abstract void StopScanCore();

        private void CheckConnected()
        {
            if (Sensor.ConnectionState != ConnectionState.Connected)
            {
                throw new NotConnectedException("The sensor is not connected.");
            }
        }
    }
}
