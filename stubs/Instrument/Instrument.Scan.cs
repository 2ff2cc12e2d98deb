/*
 * Part of the stand-in for the instrument (see Program.cs): the scanner: frames,
 * estimates, runs and point files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Brimeto.Core.Error;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using Brimeto.Types.Devices;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// The frame shapes the instrument's scanner can scan.
    /// </summary>
    internal enum ScanFrameShape
    {
        Rectangular,
        Polygonal,
        Planar,
    }

    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The limits of the instrument in radians (GetInstrumentLimitsV2): the vertical angles it
        /// turns to and scans to in each face, and the joystick speeds in rad/s.
        /// </summary>
        public double F1PositionLimit { get; set; } = 160 * Math.PI / 180;

        public double F2PositionLimit { get; set; } = 200 * Math.PI / 180;

        public double F1ScanLimit { get; set; } = 150 * Math.PI / 180;

        public double F2ScanLimit { get; set; } = 210 * Math.PI / 180;

        public double JoystickHaSpeedLimit { get; set; } = 0.8;

        public double JoystickVaSpeedLimit { get; set; } = 0.8;

        /// <summary>
        /// The frame shapes the scanner scans.
        /// </summary>
        public HashSet<ScanFrameShape> ScanFrameShapes { get; } = new HashSet<ScanFrameShape>
        {
            ScanFrameShape.Rectangular, ScanFrameShape.Polygonal, ScanFrameShape.Planar,
        };

        /// <summary>
        /// What the scanner sees: a vertical wall at WallDistance metres (horizontally) whose
        /// normal points in the horizontal direction WallDirection (radians); no return beyond
        /// MaxScanRange metres.
        /// </summary>
        public double WallDistance { get; set; } = 25.0;

        public double WallDirection { get; set; } = 1.0;

        public double MaxScanRange { get; set; } = 300.0;

        /// <summary>
        /// Points the scanner measures per second, and how often (ms) it writes a point file.
        /// </summary>
        public int ScanPointRate { get; set; } = 50000;

        public int ScanUpdatePeriod { get; set; } = 100;

        /// <summary>
        /// The change of tilt (radians) during a scan beyond which the scan completes with a
        /// tilt difference that is not Ok.
        /// </summary>
        public double ScanTiltTolerance { get; set; } = 0.0001;

        /// <summary>
        /// The scan started last, running or suspended; null when there is none.
        /// </summary>
        public ModelScan Scan { get; set; }
    }

    /// <summary>
    /// A scan of the instrument: its grid of directions and how far it has come.
    /// </summary>
    internal sealed class ModelScan
    {
        public const string HeaderFileName = "ScanHeaderFile.xnp";

        public ModelScan(ScanGrid grid, byte handle, double tiltTrunnion, double tiltSighting)
        {
            Grid = grid;
            Directions = grid.Directions().GetEnumerator();
            Handle = handle;
            StartTiltTrunnion = tiltTrunnion;
            StartTiltSighting = tiltSighting;
        }

        public ScanGrid Grid { get; private set; }

        public IEnumerator<(double Ha, double Va)> Directions { get; private set; }

        /// <summary>
        /// The handle of the request that started the scan; its events carry it.
        /// </summary>
        public byte Handle { get; private set; }

        public double StartTiltTrunnion { get; private set; }

        public double StartTiltSighting { get; private set; }

        public long PointsDone { get; set; }

        /// <summary>
        /// The point files written so far, in the order of their numbers (from 1).
        /// </summary>
        public List<ScanUpdateInfo> Files { get; } = new List<ScanUpdateInfo>();
    }

    /// <summary>
    /// The directions of a scan: rows of equal vertical angle one step apart, each holding the
    /// columns (horizontal angles one step apart) that lie inside the frame.
    /// </summary>
    internal sealed class ScanGrid
    {
        private const double Epsilon = 1e-9;
        private readonly double _step;
        private readonly double _haStart;
        private readonly List<(double Va, List<(long First, long Last)> Columns)> _rows = new List<(double, List<(long, long)>)>();

        private ScanGrid(double step, double haStart)
        {
            _step = step;
            _haStart = haStart;
        }

        /// <summary>
        /// The number of directions.
        /// </summary>
        public long Count { get; private set; }

        /// <summary>
        /// All directions from haStart to haEnd and vaStart to vaEnd.
        /// </summary>
        public static ScanGrid Rectangle(double haStart, double haEnd, double vaStart, double vaEnd, double step)
        {
            var grid = new ScanGrid(step, haStart);
            long last = (long)Math.Floor((haEnd - haStart) / step + Epsilon);
            long rows = (long)Math.Floor((vaEnd - vaStart) / step + Epsilon);
            for (long row = 0; row <= rows; row++)
            {
                grid.AddRow(vaStart + row * step, new List<(long, long)> { (0, last) });
            }
            return grid;
        }

        /// <summary>
        /// The directions inside a polygon of directions (even-odd rule).
        /// </summary>
        public static ScanGrid Polygon(IList<(double Ha, double Va)> vertices, double step)
        {
            var grid = new ScanGrid(step, vertices.Min(v => v.Ha));
            double vaStart = vertices.Min(v => v.Va);
            long rows = (long)Math.Floor((vertices.Max(v => v.Va) - vaStart) / step + Epsilon);
            for (long row = 0; row <= rows; row++)
            {
                double va = vaStart + row * step;
                var crossings = new List<double>();
                for (int i = 0; i < vertices.Count; i++)
                {
                    var a = vertices[i];
                    var b = vertices[(i + 1) % vertices.Count];
                    if ((a.Va <= va && va < b.Va) || (b.Va <= va && va < a.Va))
                    {
                        crossings.Add(a.Ha + (va - a.Va) * (b.Ha - a.Ha) / (b.Va - a.Va));
                    }
                }
                crossings.Sort();
                var columns = new List<(long, long)>();
                for (int i = 0; i + 1 < crossings.Count; i += 2)
                {
                    long first = (long)Math.Ceiling((crossings[i] - grid._haStart) / step - Epsilon);
                    long last = (long)Math.Floor((crossings[i + 1] - grid._haStart) / step + Epsilon);
                    if (last >= first)
                    {
                        columns.Add((first, last));
                    }
                }
                grid.AddRow(va, columns);
            }
            return grid;
        }

        /// <summary>
        /// The directions row by row, each row from left to right.
        /// </summary>
        public IEnumerable<(double Ha, double Va)> Directions()
        {
            foreach (var row in _rows)
            {
                foreach (var columns in row.Columns)
                {
                    for (long k = columns.First; k <= columns.Last; k++)
                    {
                        yield return (_haStart + k * _step, row.Va);
                    }
                }
            }
        }

        private void AddRow(double va, List<(long First, long Last)> columns)
        {
            _rows.Add((va, columns));
            Count += columns.Sum(c => c.Last - c.First + 1);
        }
    }

    /// <summary>
    /// The scanner: estimates, starts, suspends, resumes and stops angular grid scans. A running
    /// scan measures the wall of the model on a timer, writes each batch of points to a file of
    /// the scan area (header "Xnp_0204", protocol id, point count, then 13-byte records: x, y, z
    /// as floats in metres and a luminance byte; a direction without return is the origin), lists
    /// the files in the scan header file ("Xnp_0205", protocol id, the ScanHeaderFile) and sends
    /// ScanUpdate events, then ScanComplete3 when it ends.
    /// </summary>
    internal sealed partial class Instrument
    {
        private Timer _scanTimer;

        private void AddRulesScan()
        {
            On<GetInstrumentLimitsV2_Request>((call, request) =>
            {
                call.Reply(new GetInstrumentLimitsV2_Response(Model.F1PositionLimit, Model.F2PositionLimit, Model.F1ScanLimit, Model.F2ScanLimit,
                    Model.JoystickHaSpeedLimit, Model.JoystickVaSpeedLimit));
            });
            On<EstimateScanTimeRectangularFrameAngularResolution_Request>((call, request) =>
            {
                var grid = RectangleGrid(call, request.Resolution, request.PointFormat, request.UpperLeftCorner, request.LowerRightCorner);
                if (grid != null)
                {
                    call.Reply(new EstimateScanTimeRectangularFrameAngularResolution_Response(Estimation(grid.Count, 0)));
                }
            });
            On<EstimateScanTimePolygonalFrameAngularResolution_Request>((call, request) =>
            {
                var grid = PolygonGrid(call, ScanFrameShape.Polygonal, request.Resolution, request.PointFormat, request.Vertices);
                if (grid != null)
                {
                    call.Reply(new EstimateScanTimePolygonalFrameAngularResolution_Response(Estimation(grid.Count, 0)));
                }
            });
            On<EstimateScanTimePlanarFrameAngularResolution_Request>((call, request) =>
            {
                var grid = PolygonGrid(call, ScanFrameShape.Planar, request.Resolution, request.PointFormat, request.Vertices);
                if (grid != null)
                {
                    call.Reply(new EstimateScanTimePlanarFrameAngularResolution_Response(Estimation(grid.Count, 0)));
                }
            });
            On<StartScanRectangularFrameAngularResolution_Request>((call, request) =>
            {
                var grid = RectangleGrid(call, request.Resolution, request.PointFormat, request.UpperLeftCorner, request.LowerRightCorner);
                if (StartScan(call, grid))
                {
                    call.Reply(new StartScanRectangularFrameAngularResolution_Response(ModelScan.HeaderFileName));
                }
            });
            On<StartScanPolygonalFrameAngularResolution_Request>((call, request) =>
            {
                var grid = PolygonGrid(call, ScanFrameShape.Polygonal, request.Resolution, request.PointFormat, request.Vertices);
                if (StartScan(call, grid))
                {
                    call.Reply(new StartScanPolygonalFrameAngularResolution_Response(ModelScan.HeaderFileName));
                }
            });
            On<StartScanPlanarFrameAngularResolution_Request>((call, request) =>
            {
                var grid = PolygonGrid(call, ScanFrameShape.Planar, request.Resolution, request.PointFormat, request.Vertices);
                if (StartScan(call, grid))
                {
                    call.Reply(new StartScanPlanarFrameAngularResolution_Response(ModelScan.HeaderFileName));
                }
            });
            On<SuspendScan_Request>((call, request) =>
            {
                if (Model.Scan == null || !Model.RunningTasks.ContainsKey(ImTask.Scanning))
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.IllegalStateChange, "No scan is running");
                    return;
                }
                EndScan(call, SuspendableTaskState.Suspended, CompletionStatus.Paused);
            });
            On<ResumeScanV2_Request>((call, request) =>
            {
                if (Model.Scan == null || Model.ScanState != SuspendableTaskState.Suspended)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.IllegalStateChange, "No scan is suspended");
                    return;
                }
                Model.ScanState = SuspendableTaskState.Idle;
                Model.RunningTasks[ImTask.Scanning] = Model.Scan.Handle;
                Restart(ref _scanTimer, Model.ScanUpdatePeriod, ScanTick);
                call.Reply(new ResumeScanV2_Response(ModelScan.HeaderFileName));
            });
            On<StopScan_Request>((call, request) =>
            {
                if (Model.Scan == null || (!Model.RunningTasks.ContainsKey(ImTask.Scanning) && Model.ScanState != SuspendableTaskState.Suspended))
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.IllegalStateChange, "No scan to stop");
                    return;
                }
                EndScan(call, SuspendableTaskState.Idle, CompletionStatus.Stopped);
            });
        }

        /// <summary>
        /// The grid of a rectangular frame, or null after failing the call when the instrument
        /// cannot scan it.
        /// </summary>
        private ScanGrid RectangleGrid(Call call, AngularScanResolution resolution, ScanPointFormat pointFormat, SphericalAngle upperLeft, SphericalAngle lowerRight)
        {
            double step;
            if (!CanScan(call, ScanFrameShape.Rectangular, resolution, pointFormat, out step))
            {
                return null;
            }
            double haStart = upperLeft.Ha, haEnd = lowerRight.Ha, vaStart = upperLeft.Va, vaEnd = lowerRight.Va;
            if (haStart < 0 || haStart > 2 * Math.PI || haEnd < haStart || haEnd - haStart > 2 * Math.PI + 1e-9
                || !IsScanVerticalAngle(vaStart) || !IsScanVerticalAngle(vaEnd) || vaEnd < vaStart)
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange,
                    $"Frame ({haStart}, {vaStart})-({haEnd}, {vaEnd}) out of range");
                return null;
            }
            return ScanGrid.Rectangle(haStart, haEnd, vaStart, vaEnd, step);
        }

        /// <summary>
        /// The grid of a polygonal or planar frame, or null after failing the call when the
        /// instrument cannot scan it.
        /// </summary>
        private ScanGrid PolygonGrid(Call call, ScanFrameShape shape, AngularScanResolution resolution, ScanPointFormat pointFormat, SphericalAngle[] vertices)
        {
            double step;
            if (!CanScan(call, shape, resolution, pointFormat, out step))
            {
                return null;
            }
            var corners = (vertices ?? new SphericalAngle[0]).Select(v => ((double)v.Ha, (double)v.Va)).ToList();
            if (corners.Count < 3 || corners.Any(v => v.Item1 < 0 || v.Item1 > 2 * Math.PI || !IsScanVerticalAngle(v.Item2)))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"{shape} frame of {corners.Count} vertices out of range");
                return null;
            }
            return ScanGrid.Polygon(corners, step);
        }

        /// <summary>
        /// Whether the instrument scans this shape at this resolution and point format; fails the
        /// call when not.
        /// </summary>
        private bool CanScan(Call call, ScanFrameShape shape, AngularScanResolution resolution, ScanPointFormat pointFormat, out double step)
        {
            step = 0;
            if (!Model.Has(CapabilityId.MainAngularGridScan) || !Model.ScanFrameShapes.Contains(shape))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.FunctionNotSupported, $"No {shape} scan");
                return false;
            }
            switch (resolution)
            {
                case AngularScanResolution.Res1Millirad: step = 0.001; break;
                case AngularScanResolution.Res05Millirad: step = 0.0005; break;
                case AngularScanResolution.Res025Millirad: step = 0.00025; break;
                case AngularScanResolution.Res0125Millirad: step = 0.000125; break;
            }
            if (step == 0 || pointFormat != ScanPointFormat.Cartesian)
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterNotSupported, $"No scan at {resolution} in {pointFormat}");
                return false;
            }
            return true;
        }

        private bool IsScanVerticalAngle(double va)
        {
            return va >= 0 && va <= Model.F1ScanLimit;
        }

        /// <summary>
        /// The estimation of a scan of count points of which done are measured.
        /// </summary>
        private ScanEstimation Estimation(long count, long done)
        {
            return new ScanEstimation((uint)done, (uint)count, (uint)(done * 1000 / Model.ScanPointRate), (uint)(count * 1000 / Model.ScanPointRate));
        }

        /// <summary>
        /// Starts a scan of the grid (null: the call has failed already); a running scan refuses
        /// a new one, a suspended one is dropped.
        /// </summary>
        private bool StartScan(Call call, ScanGrid grid)
        {
            if (grid == null)
            {
                return false;
            }
            if (Model.RunningTasks.ContainsKey(ImTask.Scanning))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.IllegalStateChange, "A scan is running");
                return false;
            }
            foreach (var key in Model.Files.Keys.Where(key => key.Item1 == FileArea.Scan).ToList())
            {
                Model.Files.Remove(key);
            }
            Model.Scan = new ModelScan(grid, call.Handle, Model.TiltTrunnion, Model.TiltSighting);
            Model.Files[(FileArea.Scan, ModelScan.HeaderFileName)] = HeaderFile(Model.Scan);
            Model.ScanState = SuspendableTaskState.Idle;
            Model.RunningTasks[ImTask.Scanning] = call.Handle;
            Restart(ref _scanTimer, Model.ScanUpdatePeriod, ScanTick);
            return true;
        }

        /// <summary>
        /// Ends the running (or suspended) scan in a state and reports it with ScanComplete3
        /// after the response.
        /// </summary>
        private void EndScan(Call call, SuspendableTaskState state, CompletionStatus status)
        {
            Restart(ref _scanTimer, 0, null);
            var completion = Completion(status);
            Model.ScanState = state;
            byte handle = Model.Scan.Handle;
            call.Then(() => Broadcast(ImAddress, completion, handle));
        }

        /// <summary>
        /// One period of a running scan: the next batch of points goes to a new file and a
        /// ScanUpdate; when all are written, the next period completes the scan.
        /// </summary>
        private void ScanTick()
        {
            DeviceEvent scanEvent;
            byte handle;
            lock (Model)
            {
                var scan = Model.Scan;
                if (scan == null || !Model.RunningTasks.ContainsKey(ImTask.Scanning))
                {
                    return;
                }
                handle = scan.Handle;
                if (scan.PointsDone == scan.Grid.Count)
                {
                    Restart(ref _scanTimer, 0, null);
                    scanEvent = Completion(CompletionStatus.Completed);
                    Model.ScanState = SuspendableTaskState.Idle;
                }
                else
                {
                    scanEvent = WritePointFile(scan);
                }
            }
            Broadcast(ImAddress, scanEvent, handle);
        }

        /// <summary>
        /// Measures the next batch of directions, writes the point file and lists it in the
        /// header file.
        /// </summary>
        private ScanUpdate_Event WritePointFile(ModelScan scan)
        {
            int batch = Math.Max(1, Model.ScanPointRate * Model.ScanUpdatePeriod / 1000);
            var records = new MemoryStream();
            var recordWriter = new BinaryWriter(records);
            int count = 0;
            while (count < batch && scan.Directions.MoveNext())
            {
                WritePoint(recordWriter, scan.Directions.Current.Ha, scan.Directions.Current.Va);
                count++;
            }
            scan.PointsDone += count;
            uint number = (uint)scan.Files.Count + 1;
            string name = $"ScanData{number:D4}.xnp";
            Model.Files[(FileArea.Scan, name)] = XnpFile("Xnp_0204", writer =>
            {
                writer.Write(count);
                writer.Write(records.ToArray());
            });
            scan.Files.Add(new ScanUpdateInfo(number, name));
            Model.Files[(FileArea.Scan, ModelScan.HeaderFileName)] = HeaderFile(scan);
            return new ScanUpdate_Event(number, Estimation(scan.Grid.Count, scan.PointsDone), name);
        }

        /// <summary>
        /// The point the scanner measures in a direction: where the ray meets the wall, with the
        /// cosine of the angle of incidence as luminance; the origin when it meets nothing.
        /// </summary>
        private void WritePoint(BinaryWriter writer, double ha, double va)
        {
            double incidence = Math.Sin(va) * Math.Cos(Model.AdjustHorizontal(ha, -1) - Model.WallDirection);
            double range = incidence > 0 ? Model.WallDistance / incidence : double.PositiveInfinity;
            if (range > Model.MaxScanRange)
            {
                writer.Write(0f);
                writer.Write(0f);
                writer.Write(0f);
                writer.Write((byte)0);
                return;
            }
            writer.Write((float)(range * Math.Sin(va) * Math.Sin(ha)));
            writer.Write((float)(range * Math.Sin(va) * Math.Cos(ha)));
            writer.Write((float)(range * Math.Cos(va)));
            writer.Write((byte)Math.Round(255 * incidence));
        }

        private ScanComplete3_Event Completion(CompletionStatus status)
        {
            var scan = Model.Scan;
            double trunnion = Model.TiltTrunnion - scan.StartTiltTrunnion;
            double sighting = Model.TiltSighting - scan.StartTiltSighting;
            Model.RunningTasks.Remove(ImTask.Scanning);
            var tiltStatus = Math.Max(Math.Abs(trunnion), Math.Abs(sighting)) > Model.ScanTiltTolerance
                ? TiltAnglesDifferenceStatus.NotOk
                : TiltAnglesDifferenceStatus.Ok;
            return new ScanComplete3_Event((uint)scan.Files.Count, new TiltAngles(trunnion, sighting), tiltStatus, status);
        }

        private static byte[] HeaderFile(ModelScan scan)
        {
            return XnpFile("Xnp_0205", writer => new ScanHeaderFile(scan.Files.ToArray()).ToBinaryStream(writer));
        }
    }
}
