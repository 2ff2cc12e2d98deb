/*
 * Part of the stand-in for the instrument (see Program.cs): the target, the
 * measurements, tracking and search.
 */
using System;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Sally.SurveyingCommon;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// The target in the field: the direction to it from the instrument (horizontal angle and
        /// zenith angle in radians, free of instrument errors) and its slope distance in metres.
        /// </summary>
        public double TargetHorizontalAngle { get; set; } = 1.3;

        public double TargetVerticalAngle { get; set; } = 1.52;

        public double TargetSlopeDistance { get; set; } = 42.195;

        /// <summary>
        /// Half the angle of the distance meter's beam: the target returns a distance while it
        /// lies this close to the line of sight.
        /// </summary>
        public double BeamWidth { get; set; } = 0.002;

        /// <summary>
        /// Half the angle the tracker sees: a prism this close to the line of sight is locked by
        /// autolock, and a search finds a prism this far beyond its window.
        /// </summary>
        public double LockField { get; set; } = 0.01;

        /// <summary>
        /// The active target kind and the settings of each kind.
        /// </summary>
        public ActiveTarget ActiveTarget { get; set; } = ActiveTarget.Prism;

        public PrismTarget PrismTarget { get; set; } = new PrismTarget(LockMode.Off);

        public DrTarget DrTarget { get; set; } = new DrTarget(LaserPointer.Off);

        public DrTarget2 DrTarget2 { get; set; } = new DrTarget2(LaserPointerPowerMode.Off, LaserPointerFlashingMode.Steady);

        /// <summary>
        /// How long, in milliseconds, a locked prism that was lost is looked for before the lock
        /// counts as lost (the lost-target follow time).
        /// </summary>
        public uint PredictiveTrackingTime { get; set; } = 1000;

        /// <summary>
        /// When the locked prism left the tracker's view.
        /// </summary>
        public DateTime TargetLostAt { get; set; }

        /// <summary>
        /// The distance meter's standard deviation of one measurement in metres (prism and
        /// reflectorless), the angles' in radians, the time of one measurement in seconds and
        /// the most measurements averaged to reach a requested precision.
        /// </summary>
        public double PrismDistanceNoise { get; set; } = 0.001;

        public double DrDistanceNoise { get; set; } = 0.002;

        public double AngleNoise { get; set; } = 5e-6;

        public double MeasureSampleSeconds { get; set; } = 0.04;

        public int MaxMeasureSamples { get; set; } = 100;

        public uint MeasureCounter { get; set; }

        /// <summary>
        /// The result of the last measurement, sent again on FireLastMeasurement.
        /// </summary>
        public MeasureData LastMeasureData { get; set; }

        /// <summary>
        /// True while the prism is the active target and autolock is on.
        /// </summary>
        public bool AutoLockOn
        {
            get { return ActiveTarget == ActiveTarget.Prism && PrismTarget.LockMode == LockMode.AutoLock; }
        }

        /// <summary>
        /// What the instrument reads when pointed exactly at the target in the given face.
        /// </summary>
        public (double H, double V) TargetReading(bool face1)
        {
            return ReadingThrough(0, 0, face1);
        }

        /// <summary>
        /// Turns the telescope straight onto the target in the current face.
        /// </summary>
        public void PointAtTarget()
        {
            var reading = TargetReading(IsFace1);
            HorizontalAngle = reading.H;
            VerticalAngle = reading.V;
        }

        /// <summary>
        /// The angle between the line of sight and the direction to the target.
        /// </summary>
        public double TargetSeparation()
        {
            return Separation(LineOfSight(), (TargetHorizontalAngle, TargetVerticalAngle));
        }

        /// <summary>
        /// True while the distance meter's beam meets the target.
        /// </summary>
        public bool OnTarget
        {
            get { return TargetSeparation() <= BeamWidth; }
        }
    }

    /// <summary>
    /// Targets, the tracker's lock on the prism, measuring distances and angles and searching
    /// for the prism.
    /// </summary>
    internal sealed partial class Instrument
    {
        private readonly OneShot _measure = new OneShot();
        private readonly OneShot _search = new OneShot();

        private void AddRulesTargets()
        {
            On<SetActiveTargetPrism_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainTargetPrism))
                {
                    return;
                }
                if (request.PrismTarget.LockMode == LockMode.AutoLock && Refuse(call, CapabilityId.MainLockPrism))
                {
                    return;
                }
                Model.ActiveTarget = ActiveTarget.Prism;
                Model.PrismTarget = new PrismTarget(request.PrismTarget.LockMode);
                FollowTarget();
            });
            On<SetActiveTargetDr_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainTargetDr))
                {
                    return;
                }
                Model.ActiveTarget = ActiveTarget.Dr;
                Model.DrTarget = new DrTarget(request.DrTarget.LaserPointer);
                FollowTarget();
            });
            On<SetActiveTargetDr2_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainTargetDr) || Refuse(call, CapabilityId.MainLaserPointer))
                {
                    return;
                }
                Model.ActiveTarget = ActiveTarget.Dr;
                Model.DrTarget2 = new DrTarget2(request.DrTarget2.LaserPointerPowerMode, request.DrTarget2.LaserPointerFlashingMode);
                FollowTarget();
            });
            On<GetActivetarget_Request>((call, request) =>
            {
                call.Reply(new GetActivetarget_Response(Model.ActiveTarget));
            });
            On<GetPrismTarget_Request>((call, request) =>
            {
                call.Reply(new GetPrismTarget_Response(new PrismTarget(Model.PrismTarget.LockMode)));
            });
            On<GetDrTarget_Request>((call, request) =>
            {
                call.Reply(new GetDrTarget_Response(new DrTarget(Model.DrTarget.LaserPointer)));
            });
            On<GetDrTarget2_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLaserPointer))
                {
                    call.Reply(new GetDrTarget2_Response(new DrTarget2(Model.DrTarget2.LaserPointerPowerMode, Model.DrTarget2.LaserPointerFlashingMode)));
                }
            });
            On<SetPredictiveTrackingTime_Request>((call, request) =>
            {
                Model.PredictiveTrackingTime = request.Time;
            });
            On<GetPredictiveTrackingTime_Request>((call, request) =>
            {
                call.Reply(new GetPredictiveTrackingTime_Response(Model.PredictiveTrackingTime));
            });
            On<Measure_Request>((call, request) =>
            {
                if (!Model.Has(CapabilityId.MainTargetDr) && Refuse(call, CapabilityId.MainTargetPrism))
                {
                    return;
                }
                StartMeasure(call, request.Mode, request.StdDev);
            });
            On<StopMeasurement_Request>((call, request) =>
            {
                StopOneShot(_measure, ImTask.Measure, "Measurement stopped");
            });
            On<FireLastMeasurement_Request>((call, request) =>
            {
                if (Model.LastMeasureData != null)
                {
                    call.Event(new MeasureComplete_Event(Model.LastMeasureData));
                }
            });
            On<StartSearchRelative_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLockPrism))
                {
                    StartSearch(call, request.Width, request.Height);
                }
            });
            On<StopSearch_Request>((call, request) =>
            {
                StopOneShot(_search, ImTask.Search, "Search stopped");
            });
        }

        /// <summary>
        /// The tracker and the auto focus follow the target: with autolock on, a prism within
        /// the tracker's view is locked and the servos keep the line of sight on it; a locked
        /// prism that leaves the view is followed for the lost-target follow time, then lost.
        /// Called before anything reads the telescope's angles or the lock.
        /// </summary>
        internal void FollowTarget()
        {
            AdvanceServo();
            if (!Model.AutoLockOn)
            {
                Model.LockStatus = LockStatus.Off;
            }
            else if (Model.TargetSeparation() <= Model.LockField)
            {
                Model.LockStatus = LockStatus.Locked;
                if (_move == null && !Model.RunningTasks.ContainsKey(ImTask.Joystick))
                {
                    Model.PointAtTarget();
                }
            }
            else if (Model.LockStatus == LockStatus.Locked)
            {
                Model.LockStatus = LockStatus.TemporaryLost;
                Model.TargetLostAt = DateTime.UtcNow;
            }
            else if (Model.LockStatus != LockStatus.TemporaryLost
                || (DateTime.UtcNow - Model.TargetLostAt).TotalMilliseconds >= Model.PredictiveTrackingTime)
            {
                Model.LockStatus = LockStatus.Unlocked;
            }
            if (Model.FocusMode == Brimeto.Sally.ServoFocus.FocusMode.Auto && Model.OnTarget)
            {
                Model.FocusPosition = Model.FocusPositionFor(Model.TargetSlopeDistance);
            }
        }

        /// <summary>
        /// The distance the instrument reads while it tracks: the slope distance while tracking
        /// with distances (Synch) and the beam meets the target, none otherwise.
        /// </summary>
        internal DistData TrackingDistance()
        {
            if (Model.TrackingMode != TrackingMode.Synch)
            {
                return new DistData(DistStatus.Off, 0);
            }
            return TargetDistance();
        }

        /// <summary>
        /// The distance the distance meter reads now: the slope distance while its beam meets
        /// the target, NoTarget otherwise.
        /// </summary>
        internal DistData TargetDistance()
        {
            return Model.OnTarget ? new DistData(DistStatus.Ok, DistanceUnits(Model.TargetSlopeDistance)) : new DistData(DistStatus.NoTarget, 0);
        }

        /// <summary>
        /// Starts a measurement: as many single measurements as reach the requested standard
        /// deviations (in 1e-5 m; 0 asks for none), one every MeasureSampleSeconds; the result
        /// is sent when they are done. A measurement still running is aborted.
        /// </summary>
        private void StartMeasure(Call call, MeasureMode mode, StdDev requested)
        {
            FollowTarget();
            double distanceNoise = Model.ActiveTarget == ActiveTarget.Dr ? Model.DrDistanceNoise : Model.PrismDistanceNoise;
            double acrossNoise = Model.AngleNoise * (Model.OnTarget ? Model.TargetSlopeDistance : 100.0);
            int samples = Math.Max(1, SamplesFor(acrossNoise, requested.Across / 1e5));
            if (mode == MeasureMode.Synch)
            {
                samples = Math.Max(samples, SamplesFor(distanceNoise, requested.Distance / 1e5));
            }
            int milliseconds = (int)Math.Ceiling(Math.Min(samples, Model.MaxMeasureSamples) * Model.MeasureSampleSeconds * 1000);
            StartOneShot(_measure, call, ImTask.Measure, new MeasureComplete_Event(), milliseconds, () =>
            {
                Model.LastMeasureData = Measurement(mode, samples, distanceNoise, acrossNoise);
                return new MeasureComplete_Event(Model.LastMeasureData);
            });
        }

        /// <summary>
        /// The number of single measurements whose mean reaches a standard deviation.
        /// </summary>
        private static int SamplesFor(double noise, double wanted)
        {
            return wanted > 0 ? (int)Math.Ceiling(noise * noise / (wanted * wanted) - 1e-9) : 1;
        }

        /// <summary>
        /// What a measurement reads now: the telescope's angles, and in Synch mode the slope
        /// distance to the target when the beam meets it (NoTarget otherwise).
        /// </summary>
        private MeasureData Measurement(MeasureMode mode, int samples, double distanceNoise, double acrossNoise)
        {
            FollowTarget();
            var status = MeasureStatus.Ok;
            var distance = new DistData(DistStatus.Off, 0);
            int taken = Math.Min(samples, Model.MaxMeasureSamples);
            double distanceDeviation = 0;
            if (mode == MeasureMode.Synch)
            {
                distance = TargetDistance();
                if (distance.Status == DistStatus.Ok)
                {
                    distanceDeviation = distanceNoise / Math.Sqrt(taken);
                }
                else
                {
                    status = MeasureStatus.NoTarget;
                }
            }
            if (status == MeasureStatus.Ok && TiltOutOfRange())
            {
                status = MeasureStatus.TiltOutOfRange;
            }
            else if (status == MeasureStatus.Ok && samples > Model.MaxMeasureSamples)
            {
                status = MeasureStatus.StdDevNotReached;
            }
            Model.MeasureCounter++;
            var deviation = new StdDev(distanceDeviation * 1e5, acrossNoise / Math.Sqrt(taken) * 1e5);
            return new MeasureData(status, Model.MeasureCounter, SyncTime(DateTime.UtcNow), Model.LockStatus, distance,
                new AngleData(AngleStatus.Ok, Model.AdjustHorizontal(Model.HorizontalAngle, 1), Model.VerticalAngle), CurrentTiltData(), deviation);
        }

        /// <summary>
        /// A distance in the instrument's unit of 1e-5 m.
        /// </summary>
        private static uint DistanceUnits(double metres)
        {
            return (uint)Math.Round(metres * 1e5);
        }

        /// <summary>
        /// Searches a window of width × height radians (readings) around the line of sight for the
        /// prism: found when the prism lies in the window widened by the tracker's view; the
        /// telescope then points at it and locks. Needs autolock on the prism (TargetNotSet
        /// otherwise). The search sweeps at the servo speed: up to the prism, or the whole window.
        /// A search still running is aborted.
        /// </summary>
        private void StartSearch(Call call, double width, double height)
        {
            FollowTarget();
            SearchResult result;
            double seconds;
            if (!Model.AutoLockOn)
            {
                result = SearchResult.TargetNotSet;
                seconds = 0;
            }
            else
            {
                var reading = Model.TargetReading(Model.IsFace1);
                double offH = Math.Abs(InstrumentModel.Signed(reading.H - Model.HorizontalAngle));
                double offV = Math.Abs(reading.V - Model.VerticalAngle);
                bool found = offH <= width / 2 + Model.LockField && offV <= height / 2 + Model.LockField;
                result = found ? SearchResult.TargetFound : SearchResult.TargetNotFound;
                seconds = (found ? offH + offV : width + height) / Model.ServoSpeed;
            }
            StartOneShot(_search, call, ImTask.Search, new SearchComplete_Event(), Math.Max(1, (int)Math.Ceiling(seconds * 1000)), () =>
            {
                if (result == SearchResult.TargetFound)
                {
                    Model.PointAtTarget();
                    FollowTarget();
                }
                return new SearchComplete_Event(result);
            });
        }
    }
}
