/*
 * Part of the stand-in for the instrument (see Program.cs): the instrument
 * manager's running tasks and its status and tracking streams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Sally.SurveyingCommon;
using Brimeto.Types;
using Brimeto.Types.Devices;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The telescope's horizontal circle reading in radians, [0, 2π); the instrument reports
        /// it plus HorizontalCircleAdjust.
        /// </summary>
        public double HorizontalAngle { get; set; } = 1.0;

        /// <summary>
        /// The telescope's vertical (zenith) angle in radians; below π is face 1.
        /// </summary>
        public double VerticalAngle { get; set; } = Math.PI / 2;

        /// <summary>
        /// Air temperature in °C and air pressure in mbar, as the instrument's sensors read them.
        /// </summary>
        public double Temperature { get; set; } = 18.5;

        public double Pressure { get; set; } = 1013.2;

        /// <summary>
        /// The tasks of the instrument manager that run now, with the handle of the request that
        /// started each.
        /// </summary>
        public Dictionary<ImTask, byte> RunningTasks { get; } = new Dictionary<ImTask, byte>();

        public TrackingMode TrackingMode { get; set; } = TrackingMode.IdleAngles;

        public TrackingRate TrackingRate { get; set; } = TrackingRate.Frequency5Hz;

        public uint TrackingCounter { get; set; }

        /// <summary>
        /// The lock on the target while tracking; Off when the instrument does not track a target.
        /// </summary>
        public LockStatus LockStatus { get; set; } = LockStatus.Off;

        public SuspendableTaskState ScanState { get; set; } = SuspendableTaskState.Idle;
    }

    /// <summary>
    /// The instrument manager's running tasks and its two streams: the instrument status events
    /// and the tracking events (idle angles or a tracked target).
    /// </summary>
    internal sealed partial class Instrument
    {
        private Timer _statusTimer;
        private Timer _trackingTimer;

        /// <summary>
        /// The address of the instrument manager, which sends the measuring events.
        /// </summary>
        public ushort ImAddress
        {
            get { return Model.DeviceByType(InstrumentModel.ImDeviceType).Address; }
        }

        private void AddRulesIm()
        {
            On<StartInstrumentStatus_Request>((call, request) =>
            {
                Model.RunningTasks[ImTask.InstrumentStatus] = call.Handle;
                call.Event(StatusEvent());
                int period = request.Mode == InstrumentStatusMode.Slow ? 2000 : 500;
                if (request.Mode != InstrumentStatusMode.Once && request.Mode != InstrumentStatusMode.ImStatusOnce)
                {
                    Stream(ref _statusTimer, period, 0, StatusEvent);
                }
            });
            On<StopInstrumentStatus_Request>((call, request) =>
            {
                Model.RunningTasks.Remove(ImTask.InstrumentStatus);
                Restart(ref _statusTimer, 0, null);
            });
            On<StartTracking_Request>((call, request) =>
            {
                Model.TrackingMode = request.Mode;
                Model.TrackingRate = request.OutputRate;
                Model.RunningTasks[ImTask.Tracking] = call.Handle;
                StartTrackingStream(call.Handle);
            });
            On<StopTracking_Request>((call, request) =>
            {
                StopTrackingStream();
            });
            On<GetRunningTasks_Request>((call, request) =>
            {
                var tasks = Model.RunningTasks.Select(task => new ImTaskType(task.Key, task.Value)).ToArray();
                call.Reply(new GetRunningTasks_Response(new TArray<ImTaskType>(tasks)));
            });
            On<GetActiveTracking_Request>((call, request) =>
            {
                call.Reply(new GetActiveTracking_Response(Model.RunningTasks.ContainsKey(ImTask.Tracking), Model.TrackingRate, Model.TrackingMode));
            });
            On<GetScanState_Request>((call, request) =>
            {
                call.Reply(new GetScanState_Response(Model.ScanState));
            });
        }

        private InstrumentStatus_Event StatusEvent()
        {
            return new InstrumentStatus_Event((short)Math.Round(Model.Temperature * 10), (ushort)Math.Round(Model.Pressure * 10));
        }

        /// <summary>
        /// Sends tracking events at the tracking rate until the tracking stops.
        /// </summary>
        internal void StartTrackingStream(byte handle)
        {
            int period;
            switch (Model.TrackingRate)
            {
                case TrackingRate.Frequency1Hz: period = 1000; break;
                case TrackingRate.Frequency10Hz: period = 100; break;
                case TrackingRate.Frequency20Hz: period = 50; break;
                default: period = 200; break;
            }
            Stream(ref _trackingTimer, period, handle, () => new Tracking_Event(CurrentTrackingData()));
        }

        internal void StopTrackingStream()
        {
            Model.RunningTasks.Remove(ImTask.Tracking);
            Restart(ref _trackingTimer, 0, null);
        }

        /// <summary>
        /// What the instrument sees now: its angles and, when it tracks a target, the lock and
        /// the distance to it. Other parts extend it through FollowTarget (angles and lock) and
        /// TrackingDistance.
        /// </summary>
        internal TrackingData CurrentTrackingData()
        {
            FollowTarget();
            Model.TrackingCounter++;
            var distance = TrackingDistance();
            return new TrackingData(Model.TrackingCounter, SyncTime(DateTime.UtcNow), Model.LockStatus, distance,
                new AngleData(AngleStatus.Ok, Model.AdjustHorizontal(Model.HorizontalAngle, 1), Model.VerticalAngle), CurrentTiltData());
        }

        /// <summary>
        /// Sends the event that build makes (under the lock) from the instrument manager every
        /// period milliseconds, with the handle, until the timer is stopped.
        /// </summary>
        private void Stream(ref Timer timer, int period, byte handle, Func<DeviceEvent> build)
        {
            Restart(ref timer, period, () =>
            {
                DeviceEvent streamEvent;
                lock (Model)
                {
                    streamEvent = build();
                }
                Broadcast(ImAddress, streamEvent, handle);
            });
        }
    }
}
