/*
 * Drives scanning on an SX series sensor: it checks the request, sets distance limits, optionally
 * opens a point-cloud file, and starts the instrument with angles derived from the frame type.
 * Point batches arrive through FireScanDataEvent, which forwards them to the base event and, while
 * a writer is open, filters them by the limits and appends them to the file.
 * FireSallnicusScanComplete maps the instrument's completion status onto ScanningState and closes
 * the file once the state is Idle. Every ScanningState assignment signals a shared AutoResetEvent,
 * and instrument commands are bracketed by CommandBegin and CommandEnd on the sensor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RWCXWrapper;
using Brimeto.Ssi.DriverCommon.Interfaces.Files;
using Brimeto.Ssi.DriverCommon.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Files;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Point;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Cartesian3DPoint = Brimeto.Ssi.Interfaces.Utilities.Point.Cartesian3DPoint;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    /// <summary>
    /// Holds one sensor for its lifetime and subscribes to its connection changes in the
    /// constructor; the writer, scan name, path and limits are per-scan state that Scan sets up
    /// again for each start.
    /// </summary>
    internal class SsiScanner : SsiScannerBase
    {
        private readonly SXSeriesSensor _sensor;

        /// <summary>
        /// Starts unsignalled; the ScanningState setter sets it on every change, so a thread
        /// waiting on it is released by the next state change of any kind.
        /// </summary>
        private readonly AutoResetEvent _resetEventScanStateChanged = new AutoResetEvent(false);

        /// <summary>
        /// Typed as object and cast to RWCXCloudWriter at each use; non-null means a scan file is
        /// open and incoming points are written to it.
        /// </summary>
        private object _rwcxCloudWriter;

        private string _scanName;
        private string _scanPath;
        /// <summary>
        /// Kept from the last completion report and passed on to the base scan-complete event.
        /// </summary>
        private SsiException _exception;

        private double _minDistance;
        private double _maxDistance;
        /// <summary>
        /// Upper bound on point distance that applies whenever limits are on, even when
        /// _maxDistance is larger; it is in the same units as the point coordinates.
        /// </summary>
        private readonly double _maxValidDistance = 10000.0;
        /// <summary>
        /// True only after SetLimits received a positive maximum; while false every point passes
        /// CheckLimits.
        /// </summary>
        private bool _useLimits;

        public SsiScanner(SXSeriesSensor sensor)
            : base(sensor)
        {
            _sensor = sensor;
            _sensor.ConnectionStateChanged += SensorOnConnectionStateChanged;
        }

        public override ScanState ScanningState
        {
            get { return base.ScanningState; }
            protected set
            {
                // The base class stores the state before the event is signalled, so a woken waiter
                // reads the new value.
                base.ScanningState = value;
                _resetEventScanStateChanged.Set();
            }
        }

        private void SensorOnConnectionStateChanged(object sender, Connection.ConnectionStateChangedEventArgs e)
        {
            // Only a disconnect resets the state, to Idle; no completion event is fired and the
            // writer is not touched here.
            if (e.ConnectionState == Connection.ConnectionState.Disconnected)
            {
                ScanningState = ScanState.Idle;
            }
        }

        internal void FireSallnicusScanComplete(SsiException exception, Brimeto.Sally.InstrumentManager.CompletionStatus scanCompletionStatus)
        {
            _exception = exception;
     
            // Completed, Paused and Stopped map to Idle, Pausing and Stopped; any other status
            // leaves ScanningState unchanged, and the exception is stored and reported either way.
            switch (scanCompletionStatus)
            {
                case Brimeto.Sally.InstrumentManager.CompletionStatus.Completed:
                    ScanningState = ScanState.Idle;
                    break;
                case Brimeto.Sally.InstrumentManager.CompletionStatus.Paused:
                    ScanningState = ScanState.Pausing;
                    break;
                case Brimeto.Sally.InstrumentManager.CompletionStatus.Stopped:
                    ScanningState = ScanState.Stopped;
                    break;
            }

            // Fired after the state is updated, so handlers see the new state.
            base.FireScanComplete(_exception);

            // Only an Idle state closes and reports the file; after a pause or stop the writer
            // stays open, so a resumed scan appends to the same file, and a stopped one is closed
            // by the next InitiateScanFile.
            if ((_rwcxCloudWriter != null) && (ScanningState == ScanState.Idle))
            {
                DisposeRWCXCloudWriter();
            }
        }

        /// <summary>
        /// A failure while opening the writer is passed on, so StartScan fails rather than running
        /// without the file that was asked for.
        /// </summary>
        private void CreateRWCXCloudWriter(string scanFilePath)
        {
            try
            {
                _scanPath = scanFilePath;
                // The name is the local time to the second, so two scans opened within the same
                // second in one folder get the same name.
                _scanName = string.Format("{0:yyyy-MM-dd_HH-mm-ss}.rwcx", DateTime.Now);
                _rwcxCloudWriter = new RWCXCloudWriter(System.IO.Path.Combine(_scanPath, _scanName));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Closes the file and reports it. The size is an estimate of 8 bytes per scanned point
        /// reported so far (0 before the first report), not the real file length, and the uint
        /// cast wraps above about 536 million points.
        /// </summary>
        private void DisposeRWCXCloudWriter()
        {
            if (_rwcxCloudWriter != null)
            {
                ((RWCXCloudWriter)_rwcxCloudWriter).Dispose();
                _rwcxCloudWriter = null;

                // Created is the time of closing, not of opening.
                var fileinfo = new FileInfo
                {
                    Created = DateTime.Now,
                    Name = _scanName,
                    Path = _scanPath,
                    Size = (uint)((LatestScanEstimate?.PointsNumberScanned ?? 0) * 8)
                };
                FireScanFileEvent(fileinfo);
            }
        }

        /// <summary>
        /// Closes any writer left open from an earlier scan; a non-empty path then opens a new one.
        /// </summary>
        private void InitiateScanFile(string scanFilePath)
        {
            DisposeRWCXCloudWriter();
            if (!string.IsNullOrEmpty(scanFilePath))
            {
                CreateRWCXCloudWriter(scanFilePath);
            }
        }

        public override void FireScanDataEvent(IEnumerable<I3DPoint> pointSet, PointFormatType format)
        {  
            // Materialized once so the sequence is not enumerated twice, by the base event and by
            // the file write; an array input is reused as is.
            var points = pointSet as I3DPoint[] ?? pointSet.ToArray();
               // Subscribers get every point, before and regardless of the distance limits.
               base.FireScanDataEvent(points, format);
            if (_rwcxCloudWriter != null)
            {
                StorePointSetToFile(points);                
            } 
        }

        private void StorePointSetToFile(IEnumerable<I3DPoint> pointSet)
        {
            // One PointList per batch, handed to the writer in a single AddPointToCloud call, even
            // when every point was filtered out.
            var pointList = new PointList();
            foreach (I3DPoint point in pointSet)
            {
                float x = 0f;
                float y = 0f;
                float z = 0f;
               
                var pointCartesian = point as Cartesian3DPoint;

                // With limits active, a point that is not a Cartesian3DPoint is rejected by
                // CheckLimits.
                if (CheckLimits(pointCartesian))
                {
                    // Coordinates are scaled by 1000 and stored as float; a non-Cartesian point
                    // that passes because limits are off keeps 0, 0, 0.
                    if (pointCartesian != null)
                    {
                        x = (float)pointCartesian.X * 1000f;
                        y = (float)pointCartesian.Y * 1000f;
                        z = (float)pointCartesian.Z * 1000f;
                    }

                    // The luminance type is tested first: luminance points are written with zero
                    // colour, RGB points with zero luminance, and a point of neither type is not
                    // added.
                    var cartesian3DPointAndLuminance = point as Cartesian3DPointAndLuminance;

                    if (cartesian3DPointAndLuminance != null)
                    {
                        pointList.Add(x, y, z, 0, 0, 0, cartesian3DPointAndLuminance.Luminance);
                    }
                    else
                    {
                        var pointAndRgb = point as Cartesian3DPointLuminanceRgb;

                        if (pointAndRgb != null)
                        {
                            pointList.Add(x, y, z, pointAndRgb.Red, pointAndRgb.Green, pointAndRgb.Blue, 0);
                        }                    
                    }
                }
            }
          
            ((RWCXCloudWriter)_rwcxCloudWriter).AddPointToCloud(pointList);
        }

        private void Scan(IScanParameter scanParameter)
        {
            // Preconditions are checked before any state changes: connection, parameter type,
            // tracking inactive and no scan already running; a Paused or Stopped state does not
            // block a new start.
            _sensor.CheckConnected();

            if (scanParameter == null)
            {
                throw new ArgumentNullException("scanParameter");
            }

            if (!(scanParameter is ScanParameter))
            {
                throw new ArgumentException("Unsupported scan parameter.");
            }

            if (_sensor.Instrument.IsTrackingActive())
            {
                throw new NotSupportedModeException("Scanning cannot be started while tracking is active");
            }

            if (ScanningState == ScanState.Scanning)
            {
                throw new SensorBusyException("Scanning already started!");
            }

            // Records whether this call opened a writer, so the catch can close it without firing
            // the file event that DisposeRWCXCloudWriter would raise.
            var scanFileOpened = false;

            try
            {
                // These defaults mean no file and no limits unless the manager saves to external
                // storage and implements IManagementExternalStorage.
                string path = "";
                double minDistance = 0.0;
                double maxDistance = 0.0;

                if (scanParameter.Manager.ScanManageType == ScanManageType.SaveScanToExternalStorage)
                {
                    if (scanParameter.Manager is IManagementExternalStorage manager)
                    {
                        path = manager.ScanFileFolder;
                        minDistance = manager.ScanLimit.MinimumDistance;
                        maxDistance = manager.ScanLimit.MaximumDistance;
                    }
                }

                // Limits are set before the file is opened, so invalid limits throw before a
                // writer exists; the catch still resets the state to Idle.
                SetLimits(minDistance, maxDistance);

                // Any writer left from a previous paused or stopped scan is closed and reported
                // here before the new one opens.
                InitiateScanFile(path);
                scanFileOpened = _rwcxCloudWriter != null;

                // The state becomes Starting here and Scanning only after the instrument call
                // returned without an exception.
                ScanningState = ScanState.Starting;

                _sensor.CommandBegin("Start scan");

                var frame = scanParameter.Frame;

                // Each branch needs both the FrameType tag and the matching interface; a mismatch
                // falls through to the invalid-frame exception. Rectangle corners map upper-left
                // to start and lower-right to stop.
                if ((scanParameter.Frame.FrameType ==  FrameType.Rectangular) &&
                    (frame is IFrameRectangular))
                {
                    var rectFrame = (IFrameRectangular)frame;

                    _sensor.Instrument.StartScanRectangular(rectFrame.UpperLeftCorner.HorizontalAngle,
                        rectFrame.UpperLeftCorner.VerticalAngle,
                        rectFrame.LowerRightCorner.HorizontalAngle,
                        rectFrame.LowerRightCorner.VerticalAngle,
                        scanParameter.PointFormatType,
                        scanParameter.Resolution);                    
                }
                else if ((scanParameter.Frame.FrameType == FrameType.Ring) &&
                    (frame is IFrameRing))
                {
                    var ringFrame = (IFrameRing)frame;

                    // A ring covers the full horizontal circle, 0 to 2π, between its start and
                    // stop vertical angles.
                    _sensor.Instrument.StartScanRectangular(0,
                                                            ringFrame.StartVerticalAngle,
                                                            2*Math.PI,
                                                            ringFrame.StopVerticalAngle,                                            
                                                            scanParameter.PointFormatType,
                                                            scanParameter.Resolution);
                }
                else if ((scanParameter.Frame.FrameType == FrameType.RectangularCw) && 
                         (frame is IFrameRectangular))
                {
                    var rectFrame = (IFrameRectangular)frame;

                    // Clockwise swaps the horizontal ends, starting at the lower-right angle; when
                    // the upper-left angle is smaller, 2π is added so the stop lies past the
                    // start, e.g. upper-left 1.0 and lower-right 5.0 give 5.0 to about 7.28.
                    _sensor.Instrument.StartScanRectangular(rectFrame.LowerRightCorner.HorizontalAngle,
                                                            rectFrame.UpperLeftCorner.VerticalAngle,
                                                            rectFrame.UpperLeftCorner.HorizontalAngle < rectFrame.LowerRightCorner.HorizontalAngle ? 
                                                                rectFrame.UpperLeftCorner.HorizontalAngle + 2 * Math.PI : rectFrame.UpperLeftCorner.HorizontalAngle,
                                                            rectFrame.LowerRightCorner.VerticalAngle,
                                                            scanParameter.PointFormatType,
                                                            scanParameter.Resolution); 
                }
                else if ((scanParameter.Frame.FrameType == FrameType.Polygonal) && 
                         (frame is IFramePolygonal))
                {
                    var polygonalFrame = (IFramePolygonal)frame;

                    // Polygonal and planar frames pass their vertex lists to the instrument
                    // unchanged.
                    _sensor.Instrument.StartScanPolygonal(polygonalFrame.VertexList,                                                           
                                                          scanParameter.PointFormatType,
                                                          scanParameter.Resolution);
                }
                else if ((scanParameter.Frame.FrameType == FrameType.Planar) &&  
                         (frame is IFramePlanar))
                {
                    var planarFrame = (IFramePlanar)frame;

                    _sensor.Instrument.StartScanPlanar(planarFrame.VertexList, 
                                                       scanParameter.PointFormatType,
                                                       scanParameter.Resolution);
                }
                else if ((scanParameter.Frame.FrameType == FrameType.Dome) && 
                         (frame is IFrameDome))
                {
                    var domeFrame = (IFrameDome)frame;
                    
                    // A dome is a full horizontal circle from vertical angle 0 up to its
                    // VerticalAngle.
                    _sensor.Instrument.StartScanRectangular(0.0, 
                                                            0.0, 
                                                            2 * Math.PI, 
                                                            domeFrame.VerticalAngle,
                                                            scanParameter.PointFormatType,
                                                            scanParameter.Resolution);
                }
                else if ((scanParameter.Frame.FrameType == FrameType.Full) && 
                            (frame is IFrameFull))
                {
                    var fullFrame = (IFrameFull)frame;
                   
                    // A full frame uses the same sweep, with its VerticalLimitMax as the vertical
                    // stop.
                    _sensor.Instrument.StartScanRectangular(0.0,
                                                            0.0, 
                                                            2 * Math.PI, 
                                                            fullFrame.VerticalLimitMax,
                                                            scanParameter.PointFormatType,
                                                            scanParameter.Resolution);
                }
                else
                {
                    throw new Exception("Invalid scan frame!");
                }
            }
            catch
            {
                // Closed with a direct Dispose, so no file event is raised for a scan that never
                // started.
                if (scanFileOpened && _rwcxCloudWriter != null)
                {
                    ((RWCXCloudWriter)_rwcxCloudWriter).Dispose();
                    _rwcxCloudWriter = null;
                }
                // Any failure returns the state to Idle before rethrowing.
                ScanningState = ScanState.Idle;
                throw;
            }
            finally
            {
                // Runs on success and failure alike, after the catch.
                _sensor.CommandEnd();
            }

            // Reached only when no exception was thrown.
            ScanningState = ScanState.Scanning;
        }

        private void SetLimits(double min, double max)
        {
            // Negative values or a min above the max are rejected; for example 5 and 2 throw.
            if (min < 0.0 || max < 0.0 || min > max)
            {
                throw new ArgumentException("Wrong scan limit values.");
            }

            // After the check both are non-negative with min ≤ max, so limits switch on for any
            // positive max, e.g. 0 and 50 keeps distances from 0 to 50, while 0 and 0 turns limits
            // off.
            if (min >= 0.0 && max > 0.0)
            {
                _minDistance = min;
                _maxDistance = max;
                _useLimits = true;
            }
            else
            {
                _minDistance = 0.0;
                _maxDistance = 0.0;
                _useLimits = false;
            }
        }

        private bool CheckLimits(Cartesian3DPoint point)
        {
            if (!_useLimits)
            {
                return true;
            }

            // With limits on, a missing Cartesian point and a point at exactly the origin are
            // rejected.
            if (point == null)
            {
                return false;
            }

            if (point.X == 0.0 && point.Y == 0.0 && point.Z == 0.0)
            {
                return false;
            }

            // Euclidean distance from the origin; for example (3, 4, 0) gives 5, which is kept
            // with limits 1 to 50 and dropped with 6 to 50.
            var distance = Math.Sqrt(point.X * point.X + point.Y * point.Y + point.Z * point.Z);

            // _maxValidDistance caps every point even when _maxDistance is higher; the min and max
            // bounds are inclusive, so a distance equal to either passes.
            if (distance > _maxValidDistance)
            {
                return false;
            }
            if (distance < _minDistance)
            {
                return false;
            }
            if (distance > _maxDistance)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes through the setter, so the change also signals the state event.
        /// </summary>
        internal void InjectScanningState(ScanState state)
        {
            ScanningState = state;
        }

        private void Resume()
        {
            _sensor.CheckConnected();

            // A running scan throws, any state other than Paused returns without doing anything,
            // and only Paused is resumed.
            if (ScanningState == ScanState.Scanning)
            {
                throw new SensorBusyException("Scan task already in progress.");
            }

            if (ScanningState != ScanState.Paused)
            {
                return;
            }

            try
            {
                ScanningState = ScanState.Resuming;

                _sensor.CommandBegin("Resume scan");

                _sensor.Instrument.ResumeScan();
            }
            catch
            {
                // A failed resume puts the state back to Paused, so another resume can be tried.
                ScanningState = ScanState.Paused;
                throw;
            }
            finally
            {
                _sensor.CommandEnd();
            }

            ScanningState = ScanState.Scanning;
        }

        protected override void StartScanCore(IScanParameter scanParameter)
        {
            Scan(scanParameter);
        }

        protected override void ResumeScanCore()
        {
            Resume();
        }

        protected override void SuspendScanCore()
        {
            // CommandBegin is outside the try, so CommandEnd runs only once the command has begun;
            // ScanningState is not changed here.
            _sensor.CommandBegin("Suspend scan");
            try
            {
                _sensor.Instrument.SuspendScan();
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }

        protected override void StopScanCore()
        {
            // Same bracket as suspend with no state change; FireSallnicusScanComplete is where a
            // Stopped completion sets ScanningState.
            _sensor.CommandBegin("Stop scan");
            try
            {
                _sensor.Instrument.StopScan();
            }
            finally
            {
                _sensor.CommandEnd();
            }
        }

        public override IScanParameter CreateScanParameter()
        {
            // The default parameter carries the instrument's vertical scan limits, read when it is
            // created.
            return new ScanParameter(this, _sensor.Instrument.VerticalScanLimitMin, _sensor.Instrument.VerticalScanLimitMax);
        }

        internal IScanEstimate EstimateScan(IFrame frame, IScanResolution resolution)
        {
            _sensor.CheckConnected();

            // Any state other than Idle or Stopped, with an estimate cached, returns that cached
            // estimate; otherwise the instrument computes a new one from the frame and resolution.
            if ((LatestScanEstimate != null) && (ScanningState != ScanState.Idle) && (ScanningState != ScanState.Stopped))
            {
                return LatestScanEstimate;
            }

            return _sensor.Instrument.EstimateScan(frame, resolution);
        }
    }
}
