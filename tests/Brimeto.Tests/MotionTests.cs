/*
 * Drives the SSI interfaces for turning, face, joystick, idle angles, targets, target aiming,
 * focus, measurement, tracking and search against a connected DriverHarness, and checks every
 * effect in the instrument's InstrumentModel, read under its lock. Shared helpers read the
 * telescope's angles, turn by angles through ISsiServo, aim at the model's face-1 target reading,
 * and select a prism target with autolock. Long operations run on a Task; the test waits until the
 * model shows the matching ImTask running, cancels, and expects
 * Brimeto.Ssi.OperationCanceledException. The using aliases keep the Sally enums apart from the
 * SSI types of the same names.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Ssi;
using Brimeto.Ssi.Interfaces.Joystick;
using Brimeto.Ssi.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces.TotalStation.Measurements;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.ServoFocusAdvanced;
using Brimeto.Ssi.Interfaces.TotalStation.TargetAiming;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Stubs.Instrument;
using Xunit;
using LockMode = Brimeto.Sally.SurveyingCommon.LockMode;
using LockStatus = Brimeto.Sally.SurveyingCommon.LockStatus;
using SallyFocusMode = Brimeto.Sally.ServoFocus.FocusMode;
using TrackingMode = Brimeto.Ssi.Interfaces.TotalStation.Measurements.TrackingMode;

namespace Brimeto.Tests
{
    /// <summary>
    /// Turning, the face, the joystick, idle angles, targets, focus, measuring, tracking and
    /// searching, through the SSI API against the stand-in's telescope and target.
    /// </summary>
    public class MotionTests
    {
        /// <summary>
        /// Tolerance narrows the range check on a cancelled turn, so that the stop must lie
        /// strictly between the start and the goal.
        /// </summary>
        private const double Tolerance = 1e-9;

        /// <summary>
        /// A value of the stand-in's model, read under its lock.
        /// </summary>
        private static (double H, double V) Telescope(DriverHarness harness)
        {
            // Returns horizontal and vertical angles as one tuple, so both come from a single
            // locked read.
            return harness.Read(model => (model.HorizontalAngle, model.VerticalAngle));
        }

        private static void TurnTo(DriverHarness harness, double horizontal, double vertical)
        {
            var servo = harness.Get<ISsiServo>();
            var parameter = (ITurnToParameterAngle)servo.CreateTurnToParameter(TurnToParameterType.Angles);
            parameter.Angles = new SphericalAngles(horizontal, vertical);
            servo.TurnTo(parameter);
        }

        /// <summary>
        /// Turns the telescope exactly onto the stand-in's target in face 1.
        /// </summary>
        private static (double H, double V) TurnToTarget(DriverHarness harness)
        {
            // TargetReading(true) gives the face-1 angles to the target, and these are returned so
            // that callers can compare the final position.
            var reading = harness.Read(model => model.TargetReading(true));
            TurnTo(harness, reading.H, reading.V);
            return reading;
        }

        /// <summary>
        /// Sets a prism target with autolock (working mode Tracking).
        /// </summary>
        private static ISsiTargets SetAutolockPrism(DriverHarness harness)
        {
            var targets = harness.Get<ISsiTargets>();
            var prism = (IPrismAdvancedTarget)targets.CreateTarget(TargetType.PrismAdvanced);
            prism.WorkingMode = WorkingMode.Tracking;
            targets.SetTarget(prism);
            return targets;
        }

        [Fact]
        public void TurnToTurnsTheTelescopeToAnglesOrOneAngleAndCancelStopsIt()
        {
            // Servo speed is set before the server starts, which makes the length of a turn
            // predictable for the cancel later on.
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 1.0))
            {
                var servo = harness.Get<ISsiServo>();
                var angles = (ITurnToParameterAngle)servo.CreateTurnToParameter(TurnToParameterType.Angles);
                angles.Angles = new SphericalAngles(1.2, 1.4);
                servo.TurnTo(angles);
                // Exact tuple equality works because TurnTo returns only once the telescope has
                // reached the requested angles.
                Assert.Equal((1.2, 1.4), Telescope(harness));

                var horizontal = (ITurnToParameterHorizontalAngle)servo.CreateTurnToParameter(TurnToParameterType.HorizontalAngle);
                horizontal.HorizontalAngle = 1.5;
                // A one-angle parameter wrapped in TurnToSettings moves only the horizontal angle,
                // so the vertical angle stays at 1.4.
                servo.TurnTo(new TurnToSettings(horizontal));
                Assert.Equal((1.5, 1.4), Telescope(harness));

                var vertical = (ITurnToParameterVerticalAngle)servo.CreateTurnToParameter(TurnToParameterType.VerticalAngle);
                vertical.VerticalAngle = 1.7;
                // The vertical-only parameter is passed directly, without TurnToSettings.
                servo.TurnTo(vertical);
                Assert.Equal((1.5, 1.7), Telescope(harness));

                // A turn of 1.5 rad takes 1.5 s: cancelled on the way, it stops between.
                horizontal.HorizontalAngle = 3.0;
                var turn = Task.Run(() => servo.TurnTo(horizontal));
                // Waiting until the model runs TurnTo ensures that the cancel reaches a turn
                // already under way.
                Assert.True(DriverHarness.WaitFor(() => harness.Read(model => model.RunningTasks.ContainsKey(ImTask.TurnTo))));
                servo.CancelTurnTo();
                // GetAwaiter().GetResult() rethrows the task's own exception rather than an
                // AggregateException.
                Assert.Throws<Brimeto.Ssi.OperationCanceledException>(() => turn.GetAwaiter().GetResult());
                var stopped = Telescope(harness);
                // The stop must lie strictly between 1.5 and 3.0, which proves the turn neither
                // stayed put nor finished.
                Assert.InRange(stopped.H, 1.5 + Tolerance, 3.0 - Tolerance);
                Assert.Equal(TurnToState.Idle, servo.TurnToState);
            }
        }

        [Fact]
        public void TurnToRefusesAParameterTheServoDoesNotSupport()
        {
            using (var harness = new DriverHarness())
            {
                var servo = harness.Get<ISsiServo>();
                var before = Telescope(harness);
                // 7 is not a parameter type that the servo creates.
                Assert.Throws<ArgumentException>(() => servo.CreateTurnToParameter((TurnToParameterType)7));
                // A parameter class that reports type 7 is refused by TurnTo as well.
                Assert.Throws<ArgumentException>(() => servo.TurnTo(new UnknownTurnToParameter()));
                // The vertical limits come from the instrument: 3 rad lies between the faces.
                var angles = (ITurnToParameterAngle)servo.CreateTurnToParameter(TurnToParameterType.Angles);
                // The angle setter itself throws, before any turn is attempted.
                Assert.Throws<ArgumentOutOfRangeException>(() => angles.Angles = new SphericalAngles(1.0, 3.0));
                // None of the refusals moved the telescope.
                Assert.Equal(before, Telescope(harness));
            }
        }

        private sealed class UnknownTurnToParameter : ITurnToParameter
        {
            public TurnToParameterType Type
            {
                get { return (TurnToParameterType)7; }
            }
        }

        [Fact]
        public void ChangeFaceTurnsToTheSameDirectionInTheOtherFace()
        {
            using (var harness = new DriverHarness())
            {
                var face = harness.Get<ISsiFace>();
                var before = Telescope(harness);
                Assert.Equal(InstrumentFace.Face1, face.GetFace());
                face.ChangeFace();
                var after = Telescope(harness);
                // Changing face adds π to the horizontal angle (normalised) and mirrors the
                // vertical one to 2π − V; for example, V = 1.4 becomes about 4.883.
                Assert.Equal(InstrumentModel.Normalize(before.H + Math.PI), after.H, 9);
                Assert.Equal(2 * Math.PI - before.V, after.V, 9);
                Assert.Equal(InstrumentFace.Face2, face.GetFace());
            }
        }

        [Fact]
        public void JoystickTurnsAtItsSpeedUntilStopped()
        {
            using (var harness = new DriverHarness())
            {
                var joystick = harness.Get<ISsiJoystick>();
                // The joystick turns in a variable direction at 0.5 horizontally and 0.2
                // vertically.
                var turn = (IJoystickTurnVariableDirection)joystick.CreateTurn(JoystickTurnType.VariableDirection);
                turn.HorizontalSpeed = 0.5;
                turn.VerticalSpeed = 0.2;
                var before = Telescope(harness);
                joystick.StartJoystick(turn);
                Assert.Equal(TurningState.Running, joystick.TurningState);
                // Waits until the horizontal angle has grown by more than 0.05, so the movement is
                // measurable.
                Assert.True(DriverHarness.WaitFor(() => Telescope(harness).H > before.H + 0.05));
                joystick.StopJoystick();
                Assert.Equal(TurningState.Failed, joystick.TurningState);
                var stopped = Telescope(harness);
                // Up in face 1 lowers the zenith angle, at the same pace as the horizontal turn.
                Assert.InRange(before.V - stopped.V, 0.3 * (stopped.H - before.H), 0.5 * (stopped.H - before.H));
                // Stopping the joystick also removes its task from the instrument.
                Assert.False(harness.Read(model => model.RunningTasks.ContainsKey(ImTask.Joystick)));
            }
        }

        [Fact]
        public void IdleAnglesAreTheTelescopesAnglesAndStreamWhileStarted()
        {
            using (var harness = new DriverHarness())
            {
                var idle = harness.Get<ISsiIdleAngles>();
                var angles = idle.GetIdleAngles();
                // A single read must match the model's current angles.
                Assert.Equal(Telescope(harness), (angles.HorizontalAngle, angles.VerticalAngle));
                var received = new ConcurrentQueue<SphericalAngles>();
                idle.IdleAnglesChanged += (sender, e) => received.Enqueue(e.Angles);
                idle.StartStreamingIdleAngles();
                // At least two events are awaited so that the stream is known to be flowing, not
                // just a single report.
                Assert.True(DriverHarness.WaitFor(() => received.Count >= 2));
                Assert.Equal(Telescope(harness), (received.Last().HorizontalAngle, received.Last().VerticalAngle));
                idle.StopStreamingIdleAngles();
                Assert.Equal(StreamingState.NoConnection, idle.CurrentStreamingState);
            }
        }

        [Fact]
        public void EachTargetTypeIsSetOnTheInstrumentAndRestoredOnConnect()
        {
            using (var harness = new DriverHarness())
            {
                var targets = harness.Get<ISsiTargets>();
                // Each listed type is set in turn; advanced prisms are forced to Tracking and
                // advanced laser pointers to Low.
                foreach (var type in targets.ListSupportedTargetTypes())
                {
                    var target = targets.CreateTarget(type);
                    if (target is IPrismAdvancedTarget advanced)
                    {
                        advanced.WorkingMode = WorkingMode.Tracking;
                    }
                    if (target is ILaserPointerAdvancedTarget laser)
                    {
                        laser.OperationMode = LaserPointerOperationMode.Low;
                    }
                    targets.SetTarget(target);
                    // GetTarget returns the very instance that was set.
                    Assert.Same(target, targets.GetTarget());
                    // Direct reflex and advanced laser pointer targets select the instrument's DR
                    // target; all other types select the prism.
                    var expected = type == TargetType.DirectReflex || type == TargetType.LaserPointerAdvanced ? ActiveTarget.Dr : ActiveTarget.Prism;
                    Assert.Equal(expected, harness.Read(model => model.ActiveTarget));
                    if (expected == ActiveTarget.Prism)
                    {
                        // Only the advanced prism, which is in Tracking mode, puts the prism
                        // target into AutoLock.
                        var lockMode = target is IPrismAdvancedTarget ? LockMode.AutoLock : LockMode.Off;
                        Assert.Equal(lockMode, harness.Read(model => model.PrismTarget.LockMode));
                    }
                }
                // LaserPointerAdvanced must be listed, which proves the loop set it and so gave
                // the DR target its Low power mode.
                Assert.Contains(TargetType.LaserPointerAdvanced, targets.ListSupportedTargetTypes());
                Assert.Equal(LaserPointerPowerMode.Low, harness.Read(model => model.DrTarget2.LaserPointerPowerMode));

                harness.Sensor.Disconnect();
                harness.Connect();
                // After the reconnect the cast expects the target to be the advanced laser
                // pointer, with the operation mode it was given.
                var restored = (ILaserPointerAdvancedTarget)harness.Get<ISsiTargets>().GetTarget();
                Assert.Equal(LaserPointerOperationMode.Low, restored.OperationMode);
            }
        }

        [Fact]
        public void TargetChangedReportsWhenTheAutolockGainsOrLosesThePrism()
        {
            using (var harness = new DriverHarness())
            {
                var targets = SetAutolockPrism(harness);
                var states = new ConcurrentQueue<TargetState>();
                // Every TargetChanged event records the prism's state at that moment.
                targets.TargetChanged += (sender, e) => states.Enqueue(((IPrismAdvancedTarget)e.Target).State);
                Assert.Equal(LockStatus.Unlocked, harness.Read(model => model.LockStatus));

                // Near the prism the tracker locks it and the servos centre it.
                var direction = harness.Read(model => (model.TargetHorizontalAngle, model.TargetVerticalAngle));
                // The offset of 0.005 rad is close enough for the tracker to lock.
                TurnTo(harness, direction.TargetHorizontalAngle + 0.005, direction.TargetVerticalAngle);
                Assert.True(DriverHarness.WaitFor(() => states.Contains(TargetState.OnTarget)));
                // Once locked, the servos centre exactly on the face-1 target reading.
                Assert.Equal(harness.Read(model => model.TargetReading(true)), Telescope(harness));

                lock (harness.Model)
                {
                    // Moving the target 0.1 rad away makes the tracker lose it.
                    harness.Model.TargetHorizontalAngle += 0.1;
                }
                // Last() is safe here because OnTarget has already been queued.
                Assert.True(DriverHarness.WaitFor(() => states.Last() == TargetState.LostTarget));
                Assert.Equal(TargetState.LostTarget, ((IPrismAdvancedTarget)targets.GetTarget()).State);
            }
        }

        [Fact]
        public void LostTargetFollowTimeIsSetOnTheInstrumentAndReadBack()
        {
            using (var harness = new DriverHarness())
            {
                var aiming = harness.Get<ISsiTargetAiming>();
                var parameter = (ITargetAimingParameterLostTargetFollowTime)aiming.CreateParameter(TargetAimingParameterType.LostTargetFollowTime);
                // The follow time ranges from 0 to 5 seconds.
                Assert.Equal((0.0, 5.0), (parameter.Minimum, parameter.Maximum));
                parameter.LostTargetFollowTime = 2.5;
                aiming.SetTargetAimingParameter(parameter);
                // 2.5 s is stored on the instrument as 2500 ms.
                Assert.Equal(2500u, harness.Read(model => model.PredictiveTrackingTime));
                var read = (ITargetAimingParameterLostTargetFollowTime)aiming.GetTargetAimingParameter(TargetAimingParameterType.LostTargetFollowTime);
                Assert.Equal(2.5, read.LostTargetFollowTime);
            }
        }

        [Fact]
        public void TelescopeFocusFollowsModeDistanceAndSteps()
        {
            using (var harness = new DriverHarness())
            {
                var focus = harness.Get<ISsiServoFocusAdvanced>();
                var mode = (IServoFocusAdvancedParameterFocusMode)focus.CreateParameter(ServoFocusParameterType.FocusMode);
                mode.Mode = FocusMode.Auto;
                focus.SetParameter(mode);
                // Auto focus also switches the instrument's video distance mode to 10 Hz.
                Assert.Equal((SallyFocusMode.Auto, VideoDistanceMode.Frequency10Hz), harness.Read(model => (model.FocusMode, model.VideoDistanceMode)));
                Assert.Equal(FocusMode.Auto, ((IServoFocusAdvancedParameterFocusMode)focus.GetParameter(ServoFocusParameterType.FocusMode)).Mode);

                var distance = (IServoFocusAdvancedParameterDistanceMeters)focus.CreateParameter(ServoFocusParameterType.DistanceMeters);
                distance.DistanceMeters = 25.0;
                focus.SetParameter(distance);
                // The expected step position comes from the model's own conversion of 25 m.
                int position = harness.Read(model => model.FocusPositionFor(25.0));
                Assert.Equal(position, harness.Read(model => model.FocusPosition));
                var readDistance = (IServoFocusAdvancedParameterDistanceMeters)focus.GetParameter(ServoFocusParameterType.DistanceMeters);
                // The distance read back is compared to one decimal place only, not exactly.
                Assert.Equal(25.0, readDistance.DistanceMeters, 1);

                var steps = (IServoFocusAdvancedParameterPositionSteps)focus.CreateParameter(ServoFocusParameterType.PositionSteps);
                // The step limits reported by the parameter match the model's focus range.
                Assert.Equal(harness.Read(model => (model.FocusPositionMin, model.FocusPositionMax)), (steps.Minimum, steps.Maximum));
                steps.PositionSteps = 3000;
                focus.SetParameter(steps);
                // A step position is applied and read back without conversion.
                Assert.Equal(3000, harness.Read(model => model.FocusPosition));
                Assert.Equal(3000, ((IServoFocusAdvancedParameterPositionSteps)focus.GetParameter(ServoFocusParameterType.PositionSteps)).PositionSteps);
            }
        }

        [Fact]
        public void MeasureReturnsTheTargetsDistanceAndAnglesAndCancelStopsIt()
        {
            using (var harness = new DriverHarness())
            {
                var reading = TurnToTarget(harness);
                var measurement = harness.Get<ISsiMeasurement>();
                var observations = measurement.Measure(new MeasurementSettings());
                double slope = harness.Read(model => model.TargetSlopeDistance);
                // The slope distance must match the model's distance to the target to five
                // decimals.
                Assert.Equal(slope, observations.GetObservation<IDistanceObservation>().SlopeDistance, 5);
                var angles = observations.GetObservation<IAngleObservation>().Angles;
                Assert.Equal(reading.H, angles.HorizontalAngle, 9);
                Assert.Equal(reading.V, angles.VerticalAngle, 9);
                Assert.Equal(0.001, observations.GetObservation<IDistancePrecisionObservation>().DistancePrecision, 9);
                // Directional precision is 5e-6 times the slope distance; for example, 100 m gives
                // 0.0005.
                Assert.Equal(5e-6 * slope, observations.GetObservation<IDirectionalPrecisionObservation>().DirectionalPrecision, 9);
                Assert.True(observations.HasObservation<IAngleAccuracyObservation>() && observations.HasObservation<IDistanceAccuracyObservation>());
                Assert.True(observations.HasObservation<IAnglePrecisionObservation>() && observations.HasObservation<ITimeObservation>());
                Assert.Equal(harness.Read(model => model.TiltTrunnion), observations.GetObservation<ITiltObservation>().Trunnion, 9);

                // A standard backsight returns angles but no distance.
                var backsight = measurement.Measure(new MeasurementSettings(MeasurementType.StandardBackSight));
                Assert.Equal(reading.H, backsight.GetObservation<IAngleObservation>().Angles.HorizontalAngle, 9);
                Assert.False(backsight.HasObservation<IDistanceObservation>());

                // A precision of 0.1 mm takes 100 single measurements: cancelled on the way.
                var precision = (IMeasurementParameterDistancePrecision)measurement.CreateMeasurementParameter(MeasurementParameterType.MeasurementParameterDistancePrecision);
                precision.StandardDeviation = 0.0001;
                var measuring = Task.Run(() => measurement.Measure(new MeasurementSettings(MeasurementType.DefaultMeasurement, precision)));
                // Waiting until the model runs Measure ensures that the cancel hits a measurement
                // in progress.
                Assert.True(DriverHarness.WaitFor(() => harness.Read(model => model.RunningTasks.ContainsKey(ImTask.Measure))));
                measurement.CancelMeasure();
                Assert.Throws<Brimeto.Ssi.OperationCanceledException>(() => measuring.GetAwaiter().GetResult());
                // The cancel also ends the instrument's Measure task.
                Assert.False(harness.Read(model => model.RunningTasks.ContainsKey(ImTask.Measure)));
            }
        }

        [Fact]
        public void TrackingInEachModeSendsObservationsAndStopReturnsToIdleAngles()
        {
            using (var harness = new DriverHarness())
            {
                TurnToTarget(harness);
                var tracking = harness.Get<ISsiTracking>();
                var distances = new ConcurrentQueue<double>();
                tracking.NewTrackingObservations += (sender, e) => distances.Enqueue(e.Observations.GetObservation<IDistanceObservation>().SlopeDistance);
                // Rates are indexed by (int)mode, so modes 0, 1 and 2 expect 5, 10 and 20 Hz.
                var rates = new[] { TrackingRate.Frequency5Hz, TrackingRate.Frequency10Hz, TrackingRate.Frequency20Hz };
                foreach (var mode in tracking.ListSupportedTrackingModes())
                {
                    tracking.StartTracking(mode);
                    Assert.Equal(TrackingState.Started, tracking.TrackingState);
                    // Every SSI tracking mode maps to the Sally Synch mode, and the modes differ
                    // only in rate.
                    Assert.Equal((Sally.InstrumentManager.TrackingMode.Synch, rates[(int)mode]), harness.Read(model => (model.TrackingMode, model.TrackingRate)));
                    // The queue is drained so that only observations from the current mode are
                    // counted.
                    while (distances.TryDequeue(out _))
                    {
                    }
                    Assert.True(DriverHarness.WaitFor(() => distances.Count >= 2));
                    Assert.Equal(harness.Read(model => model.TargetSlopeDistance), distances.Last(), 5);
                }
                // Stopping returns the model to IdleAngles, while its Tracking task keeps running.
                tracking.StopTracking();
                Assert.Equal(TrackingState.Stopped, tracking.TrackingState);
                Assert.Equal(Sally.InstrumentManager.TrackingMode.IdleAngles, harness.Read(model => model.TrackingMode));
                Assert.True(harness.Read(model => model.RunningTasks.ContainsKey(ImTask.Tracking)));
            }
        }

        [Fact]
        public void SearchFindsAndLocksThePrismAndCancelStopsIt()
        {
            // Servo speed is set before the server starts, which sets the pace of the search
            // sweep.
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 1.0))
            {
                SetAutolockPrism(harness);
                var search = harness.Get<ISsiSearch>();
                var reading = harness.Read(model => model.TargetReading(true));
                // The start lies 0.3 rad beside the prism and 0.05 rad off vertically, inside the
                // 0.8 by 0.2 search window.
                TurnTo(harness, reading.H - 0.3, reading.V + 0.05);
                var relative = (ISearchParameterRelativeAngles)search.CreateParameter(SearchParameterType.RelativeAngles);
                relative.HorizontalAngle = 0.8;
                relative.VerticalAngle = 0.2;
                search.Search(relative);
                // The search ends exactly on the face-1 reading, with the prism locked.
                Assert.Equal(reading, Telescope(harness));
                Assert.Equal(LockStatus.Locked, harness.Read(model => model.LockStatus));

                // A prism 1.0 rad away lies inside a horizontal search of 2.5 rad.
                TurnTo(harness, reading.H + 1.0, reading.V);
                var horizontal = (ISearchParameterHorizontalAngle)search.CreateParameter(SearchParameterType.HorizontalAngle);
                horizontal.HorizontalAngle = 2.5;
                search.Search(horizontal);
                Assert.Equal(reading, Telescope(harness));

                // A full turn a little above the prism sweeps for 6.28 s: cancelled on the way.
                TurnTo(harness, reading.H, reading.V - 0.1);
                horizontal.HorizontalAngle = 6.28;
                var searching = Task.Run(() => search.Search(horizontal));
                Assert.True(DriverHarness.WaitFor(() => harness.Read(model => model.RunningTasks.ContainsKey(ImTask.Search))));
                search.CancelSearch();
                Assert.Throws<Brimeto.Ssi.OperationCanceledException>(() => searching.GetAwaiter().GetResult());
                // After the cancel the search reports Idle.
                Assert.Equal(SearchState.Idle, search.SearchState);
            }
        }

        [Fact]
        public void MeasureAndSearchThrowNoTargetExceptionWhereThereIsNoTarget()
        {
            using (var harness = new DriverHarness())
            {
                var reading = harness.Read(model => model.TargetReading(true));
                // 0.5 rad off the target there is nothing to measure.
                TurnTo(harness, reading.H + 0.5, reading.V);
                Assert.Throws<NoTargetException>(() => harness.Get<ISsiMeasurement>().Measure(new MeasurementSettings()));

                SetAutolockPrism(harness);
                var search = harness.Get<ISsiSearch>();
                var relative = (ISearchParameterRelativeAngles)search.CreateParameter(SearchParameterType.RelativeAngles);
                // A 0.2 rad window does not reach the prism 0.5 rad away, so the search fails and
                // the lock stays off.
                relative.HorizontalAngle = 0.2;
                relative.VerticalAngle = 0.2;
                Assert.Throws<NoTargetException>(() => search.Search(relative));
                Assert.Equal(LockStatus.Unlocked, harness.Read(model => model.LockStatus));
            }
        }
    }
}
