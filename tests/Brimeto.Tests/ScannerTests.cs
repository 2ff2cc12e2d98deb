/*
 * Drives the scanner interface against the instrument model that DriverHarness serves, and checks
 * estimates, delivered points, state changes, file output, recovery after dropped links and
 * refused requests. Tests that watch events attach a Recorder to the scanner before starting a
 * scan. Because the events arrive asynchronously, they poll the recorder's collections through
 * DriverHarness.WaitFor. RectangleAt1Mrad and Polygon build the scan parameters, and OffWall
 * checks each returned point against the model's wall plane. Tests that write files create a
 * temporary folder first and delete it in a finally block, so the folder goes even when an
 * assertion fails.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Ssi;
using Brimeto.Ssi.Interfaces.Files;
using Brimeto.Ssi.Interfaces.Scanner;
using Brimeto.Ssi.Interfaces.Scanner.Points;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Point;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Stubs.Instrument;
using Xunit;
using ScanState = Brimeto.Ssi.Interfaces.Scanner.ScanState;

namespace Brimeto.Tests
{
    /// <summary>
    /// The scanner: estimating, scanning the stand-in's wall, suspending, resuming and stopping,
    /// saving to a file and recovering after a link loss.
    /// </summary>
    public class ScannerTests
    {
        /// <summary>
        /// 0.9 to 1.1 rad horizontally and 1.5 to 1.6 rad vertically: at 1 mrad 201 x 101 points.
        /// </summary>
        private const int FramePoints = 201 * 101;

        /// <summary>
        /// The scanner's events, collected.
        /// </summary>
        private sealed class Recorder
        {
            /// <summary>
            /// Subscribing in the constructor, before any scan starts, means no event is missed.
            /// The handlers run on whichever thread raises the events, which is why every
            /// collection here is a concurrent one.
            /// </summary>
            public Recorder(ISsiScanner scanner)
            {
                scanner.ScanDataReceived += (sender, e) =>
                {
                    foreach (var point in e.Points)
                    {
                        // Delivered points are cast to the Cartesian type, which is what lets
                        // OffWall and the range filter read X, Y and Z.
                        Points.Add((ICartesian3DPoint)point);
                    }
                };
                // Only the estimate carried by each status update is kept. The last one holds the
                // final scanned count.
                scanner.ScanStatusUpdated += (sender, e) => Updates.Enqueue(e.Estimate);
                // The completion queue also serves as a state log. A suspend adds a Paused entry
                // and a stop adds a Stopped one, so tests read Single or Last depending on how
                // many they expect.
                scanner.ScanCompleted += (sender, e) => Completions.Enqueue(e);
                scanner.ScanFileCreated += (sender, e) => Files.Enqueue(e.FileInfo);
            }

            /// <summary>
            /// A bag does not keep order, so tests only count the points or check each one.
            /// </summary>
            public ConcurrentBag<ICartesian3DPoint> Points { get; } = new ConcurrentBag<ICartesian3DPoint>();

            public ConcurrentQueue<IScanEstimate> Updates { get; } = new ConcurrentQueue<IScanEstimate>();

            public ConcurrentQueue<ScanCompleteEventArgs> Completions { get; } = new ConcurrentQueue<ScanCompleteEventArgs>();

            public ConcurrentQueue<IFileInfo> Files { get; } = new ConcurrentQueue<IFileInfo>();
        }

        /// <summary>
        /// Builds a frame 0.2 rad wide and 0.1 rad high at the low-resolution preset. FramePoints
        /// (201 x 101 = 20301) relies on that preset stepping 1 mrad. The frame type is a parameter
        /// so the clockwise rectangle can reuse the method. The parameter's initial manager is left
        /// in place, and other tests cast it to external storage.
        /// </summary>
        private static IScanParameter RectangleAt1Mrad(ISsiScanner scanner, FrameType type = FrameType.Rectangular)
        {
            var parameter = scanner.CreateScanParameter();
            var frame = (IFrameRectangular)parameter.CreateScanFrame(type);
            frame.UpperLeftCorner = new HaVaAngles(0.9, 1.5);
            frame.LowerRightCorner = new HaVaAngles(1.1, 1.6);
            parameter.Frame = frame;
            var resolution = (IResolutionPreset)parameter.CreateScanResolution(ResolutionType.SphericalResolution);
            resolution.PresetType = PresetType.LowResolution;
            parameter.Resolution = resolution;
            return parameter;
        }

        /// <summary>
        /// No resolution is set here, so polygon scans run at whatever resolution a new parameter
        /// starts with.
        /// </summary>
        private static IScanParameter Polygon(ISsiScanner scanner, FrameType type, params HaVaAngles[] vertices)
        {
            var parameter = scanner.CreateScanParameter();
            var frame = (IFramePolygonal)parameter.CreateScanFrame(type);
            frame.VertexList = vertices;
            parameter.Frame = frame;
            return parameter;
        }

        /// <summary>
        /// The distance of a point from the stand-in's wall plane (0 on the wall).
        /// </summary>
        private static double OffWall(InstrumentModel model, ICartesian3DPoint point)
        {
            // Projects the point onto the wall's horizontal normal (sin, cos of WallDirection) and
            // subtracts WallDistance, which gives a signed distance. For example, with a direction
            // of 0 this reduces to Y minus WallDistance.
            return point.X * Math.Sin(model.WallDirection) + point.Y * Math.Cos(model.WallDirection) - model.WallDistance;
        }

        [Fact]
        public void EstimateCountsTheFrameAtTheResolution()
        {
            using (var harness = new DriverHarness())
            {
                var scanner = harness.Get<ISsiScanner>();
                var parameter = RectangleAt1Mrad(scanner);
                var estimate = parameter.EstimateScan();
                Assert.Equal(FramePoints, estimate.PointsNumberPredicted);
                // The duration is points times 1000 over ScanPointRate, in integer milliseconds.
                // For example, 20301 points at 10000 points/s gives 2030 ms, which is compared
                // with the truncated estimate.
                Assert.Equal(FramePoints * 1000 / harness.Model.ScanPointRate, (int)estimate.TimeEstimate.PredictedDuration.TotalMilliseconds);

                var angular = (IResolutionAngular)parameter.CreateScanResolution(ResolutionType.SphericalReducible);
                angular.IntervalInRadian = new SphericalAngles(0.0005, 0.0005);
                parameter.Resolution = angular;
                // Halving the step to 0.5 mrad gives 0.2/0.0005 + 1 = 401 columns by 0.1/0.0005 +
                // 1 = 201 rows. Both edges of the frame are counted.
                Assert.Equal(401 * 201, parameter.EstimateScan().PointsNumberPredicted);

                // A triangle of 0.2 x 0.1 rad holds about half the rectangle's points.
                var triangle = new[] { new HaVaAngles(0.9, 1.5), new HaVaAngles(1.1, 1.5), new HaVaAngles(1.0, 1.6) };
                foreach (var type in new[] { FrameType.Polygonal, FrameType.Planar })
                {
                    // Polygonal and planar frames must both land in the same band for the same
                    // triangle, about half of 20301.
                    int points = Polygon(scanner, type, triangle).EstimateScan().PointsNumberPredicted;
                    Assert.InRange(points, 9800, 10300);
                }
            }
        }

        [Fact]
        public void ScanDeliversThePointsOfTheWallAndCompletes()
        {
            using (var harness = new DriverHarness())
            {
                var scanner = harness.Get<ISsiScanner>();
                var recorder = new Recorder(scanner);
                // StartScan has already set Scanning when it returns, so the state is read without
                // waiting.
                scanner.StartScan(RectangleAt1Mrad(scanner));
                Assert.Equal(ScanState.Scanning, scanner.ScanningState);

                // WaitFor returns false if the condition never holds in time, so every wait is
                // asserted.
                Assert.True(DriverHarness.WaitFor(() => recorder.Completions.Count == 1));
                Assert.Equal(ScanState.Idle, scanner.ScanningState);
                Assert.Equal(ScanState.Idle, recorder.Completions.Single().ScanState);
                Assert.Null(recorder.Completions.Single().Exception);
                // Exactly one point per grid position is expected, with none lost or repeated, and
                // each point must lie within 1 mm of the wall.
                Assert.Equal(FramePoints, recorder.Points.Count);
                Assert.All(recorder.Points, point => Assert.InRange(OffWall(harness.Model, point), -0.001, 0.001));
                Assert.Equal(FramePoints, recorder.Updates.Last().PointsNumberScanned);
            }
        }

        [Fact]
        public void SuspendResumeAndStopMoveTheScanState()
        {
            string folder = Directory.CreateTempSubdirectory("scanner-test-").FullName;
            try
            {
                // At 10000 points/s, the triangle of roughly 10000 points runs long enough to be
                // suspended, resumed and stopped midway.
                using (var harness = new DriverHarness(setup: model => model.ScanPointRate = 10000))
                {
                    var scanner = harness.Get<ISsiScanner>();
                    var recorder = new Recorder(scanner);
                    var triangle = new[] { new HaVaAngles(0.9, 1.5), new HaVaAngles(1.1, 1.5), new HaVaAngles(1.0, 1.6) };
                    var planar = Polygon(scanner, FrameType.Planar, triangle);
                    ((IManagementExternalStorage)planar.Manager).ScanFileFolder = folder;
                    // The planar parameter's manager was given the temporary folder, so this scan
                    // writes a file.
                    scanner.StartScan(planar);
                    Assert.True(DriverHarness.WaitFor(() => recorder.Points.Count > 0));

                    // A suspend shows up both as a Paused completion event and as the model's scan
                    // task being suspended rather than removed.
                    scanner.SuspendScan();
                    Assert.True(DriverHarness.WaitFor(() => scanner.ScanningState == ScanState.Paused));
                    Assert.Equal(ScanState.Paused, recorder.Completions.Single().ScanState);
                    Assert.Equal(SuspendableTaskState.Suspended, harness.Model.ScanState);

                    // ResumeScan sets Scanning synchronously. Only the point count growing
                    // afterwards proves that the instrument actually resumed.
                    scanner.ResumeScan();
                    Assert.Equal(ScanState.Scanning, scanner.ScanningState);
                    int before = recorder.Points.Count;
                    Assert.True(DriverHarness.WaitFor(() => recorder.Points.Count > before));

                    // Unlike a suspend, a stop removes the Scanning task from the model.
                    scanner.StopScan();
                    Assert.True(DriverHarness.WaitFor(() => scanner.ScanningState == ScanState.Stopped));
                    Assert.Equal(ScanState.Stopped, recorder.Completions.Last().ScanState);
                    Assert.False(harness.Model.RunningTasks.ContainsKey(ImTask.Scanning));

                    // Once stopped, an estimate is of the frame asked for, not of the stopped scan; the
                    // next scan, with a file or without one, closes the stopped scan's file.
                    Assert.Equal(FramePoints, RectangleAt1Mrad(scanner).EstimateScan().PointsNumberPredicted);
                    // Starting the same planar parameter again reuses its folder. The single file
                    // event seen at this point belongs to the earlier stopped scan.
                    scanner.StartScan(planar);
                    Assert.Equal(folder, recorder.Files.Single().Path);
                    scanner.StopScan();
                    Assert.True(DriverHarness.WaitFor(() => scanner.ScanningState == ScanState.Stopped));
                    // This start has no folder set on its parameter, yet it still brings the
                    // second planar scan's file event, making two.
                    scanner.StartScan(RectangleAt1Mrad(scanner));
                    Assert.Equal(ScanState.Scanning, scanner.ScanningState);
                    Assert.Equal(2, recorder.Files.Count);
                }
            }
            finally
            {
                // The recursive delete also removes any scan files written into the folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ScanSavedToExternalStorageWritesThePointsWithinTheLimits()
        {
            string folder = Directory.CreateTempSubdirectory("scanner-test-").FullName;
            try
            {
                using (var harness = new DriverHarness())
                {
                    var scanner = harness.Get<ISsiScanner>();
                    var recorder = new Recorder(scanner);
                    // The clockwise rectangle is given with its left corner at 1.1 and its right
                    // corner at 0.9, the reverse of RectangleAt1Mrad, and must still yield 201 x
                    // 101 points.
                    var parameter = RectangleAt1Mrad(scanner, FrameType.RectangularCw);
                    var frame = (IFrameRectangular)parameter.Frame;
                    frame.UpperLeftCorner = new HaVaAngles(1.1, 1.5);
                    frame.LowerRightCorner = new HaVaAngles(0.9, 1.6);
                    var manager = (IManagementExternalStorage)parameter.CreateScanManager(ScanManageType.ExternalStorageManager);
                    manager.ScanFileFolder = folder;
                    // With limits of 0 and 25.1, the file keeps only points up to 25.1 from the
                    // origin, while the events still carry every point.
                    manager.ScanLimit = new ScanLimit(0, 25.1);
                    parameter.Manager = manager;
                    scanner.StartScan(parameter);

                    Assert.True(DriverHarness.WaitFor(() => recorder.Files.Count == 1));
                    var file = recorder.Files.Single();
                    Assert.Equal(folder, file.Path);
                    // Lines starting with # are header lines. Each remaining line holds one point.
                    var lines = File.ReadAllLines(Path.Combine(file.Path, file.Name)).Where(line => !line.StartsWith("#")).ToList();
                    var within = recorder.Points.Where(p => Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z) <= 25.1).ToList();
                    Assert.Equal(FramePoints, recorder.Points.Count);
                    // The wall must cross the 25.1 limit inside the frame, so that at least one
                    // point is kept and at least one dropped. Otherwise the line-count check would
                    // prove nothing.
                    Assert.InRange(within.Count, 1, FramePoints - 1);
                    Assert.Equal(within.Count, lines.Count);
                    // Fields are separated by spaces and parsed with the invariant culture. The
                    // first three are divided by 1000 before the wall check, so the file holds
                    // coordinates a thousand times the event values.
                    var first = lines[0].Split(' ').Select(field => double.Parse(field, CultureInfo.InvariantCulture)).ToArray();
                    Assert.InRange(OffWall(harness.Model, new Cartesian3DPoint(first[0] / 1000, first[1] / 1000, first[2] / 1000)), -0.001, 0.001);
                    Assert.True(first[6] > 0);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PointsMissedDuringALinkLossAreRecoveredFromTheHeader()
        {
            // At 8000 points/s the 20301-point frame runs long enough for the 500 ms drop below to
            // fall inside the scan. The completion wait is raised to 15000 ms to allow for the
            // reconnection.
            using (var harness = new DriverHarness(setup: model => model.ScanPointRate = 8000))
            {
                var scanner = harness.Get<ISsiScanner>();
                var recorder = new Recorder(scanner);
                scanner.StartScan(RectangleAt1Mrad(scanner));
                Assert.True(DriverHarness.WaitFor(() => recorder.Points.Count > 0));

                harness.Server.DropLinks(TimeSpan.FromMilliseconds(500));
                Assert.True(DriverHarness.WaitFor(() => recorder.Completions.Count == 1, 15000));
                // Updates were lost with the link, yet every point arrived.
                Assert.True(recorder.Updates.Count < harness.Model.Scan.Files.Count);
                // Every grid point must still arrive exactly once, so recovery neither loses nor
                // repeats points across the drop.
                Assert.Equal(FramePoints, recorder.Points.Count);
                Assert.All(recorder.Points, point => Assert.InRange(OffWall(harness.Model, point), -0.001, 0.001));
            }
        }

        [Fact]
        public void StartRefusesWhatTheScannerCannotScan()
        {
            // Removing Planar from the model's frame shapes makes planar frames unsupported. Dome,
            // meanwhile, is not among the listed frame types and cannot even be created.
            using (var harness = new DriverHarness(setup: model => model.ScanFrameShapes.Remove(ScanFrameShape.Planar)))
            {
                var scanner = harness.Get<ISsiScanner>();
                var parameter = scanner.CreateScanParameter();
                Assert.DoesNotContain(FrameType.Dome, parameter.ListAllFrameTypes());
                Assert.Throws<ArgumentException>(() => parameter.CreateScanFrame(FrameType.Dome));

                var planar = Polygon(scanner, FrameType.Planar, new HaVaAngles(0.9, 1.5), new HaVaAngles(1.1, 1.5), new HaVaAngles(1.0, 1.6));
                // Both estimating and starting throw for the unsupported frame, and the refused
                // start leaves the scanner Idle.
                Assert.Throws<OperationNotSupportedException>(() => planar.EstimateScan());
                Assert.Throws<OperationNotSupportedException>(() => scanner.StartScan(planar));
                Assert.Equal(ScanState.Idle, scanner.ScanningState);

                var limited = RectangleAt1Mrad(scanner);
                ((IManagementExternalStorage)limited.Manager).ScanLimit = new ScanLimit(5, 0);
                // A limit running from 5 down to 0 is refused with ArgumentException, and the
                // scanner stays Idle.
                Assert.Throws<ArgumentException>(() => scanner.StartScan(limited));
                Assert.Equal(ScanState.Idle, scanner.ScanningState);

                // A scan to be saved in a folder that does not exist is refused, not run without a file.
                var unsaved = RectangleAt1Mrad(scanner);
                ((IManagementExternalStorage)unsaved.Manager).ScanFileFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Assert.Throws<DirectoryNotFoundException>(() => scanner.StartScan(unsaved));
                Assert.Equal(ScanState.Idle, scanner.ScanningState);

                // A second start while the first scan is still running throws SensorBusyException.
                scanner.StartScan(RectangleAt1Mrad(scanner));
                Assert.Throws<SensorBusyException>(() => scanner.StartScan(RectangleAt1Mrad(scanner)));
            }
        }

        [Fact]
        public void TiltChangeDuringTheScanIsReportedAtCompletion()
        {
            using (var harness = new DriverHarness())
            {
                var scanner = harness.Get<ISsiScanner>();
                var recorder = new Recorder(scanner);
                scanner.StartScan(RectangleAt1Mrad(scanner));
                // The model is locked while it is changed. A 1 mrad trunnion change during the
                // scan makes the completion carry a SensorException instead of finishing cleanly.
                lock (harness.Model)
                {
                    harness.Model.TiltTrunnion += 0.001;
                }

                Assert.True(DriverHarness.WaitFor(() => recorder.Completions.Count == 1));
                Assert.IsType<SensorException>(recorder.Completions.Single().Exception);
            }
        }
    }
}
