/*
 * Runs each calibration type end to end through the driver that DriverHarness builds. The tests
 * then check where the computed values land: in the results, in the correction values, in the
 * harness's InstrumentModel and in camera properties. Each test configures the model, then calls
 * Run. Run subscribes to CalibrationStepChanged and answers each manual step by calling User,
 * which writes the telescope angles into the model under its lock, then confirms the step. It also
 * collects and accepts each result step. Calibration objects are reused across runs, so Run always
 * unsubscribes before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Corrections;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Brimeto.Stubs.Instrument;
using Xunit;

namespace Brimeto.Tests
{
    /// <summary>
    /// The calibrations (ISsiCalibration), run step by step as a user runs them against the
    /// instrument stand-in: the user's manual steps are done on the stand-in's telescope and
    /// confirmed, the results are accepted, and what the instrument computed ends up where the
    /// calibration applies it.
    /// </summary>
    public class CalibrationTests
    {
        /// <summary>
        /// Absolute tolerance for the xUnit double overload: two angles count as equal when they
        /// differ by at most 1e-9.
        /// </summary>
        private const double Tolerance = 1e-9;

        /// <summary>
        /// Fetches a fresh calibration of the given type from the driver's ISsiCalibration service
        /// each time it is called.
        /// </summary>
        private static ICalibration Calibration(DriverHarness harness, CalibrationType type)
        {
            return harness.Get<ISsiCalibration>().GetCalibration(type);
        }

        /// <summary>
        /// What the user does at the instrument: points the telescope so that it reads the given
        /// angles, and possibly more (focusing …).
        /// </summary>
        private static void User(DriverHarness harness, Func<InstrumentModel, (double H, double V)> aim, Action<InstrumentModel> more = null)
        {
            // Taken on the model object itself, so any other code that also locks the model never
            // sees the new horizontal angle without the vertical angle or the extra changes.
            lock (harness.Model)
            {
                // The aim delegate computes the reading from the model's current state, for
                // example its face, so the same lambda gives the right angles on either face.
                var reading = aim(harness.Model);
                harness.Model.HorizontalAngle = reading.H;
                harness.Model.VerticalAngle = reading.V;
                // Extra changes such as tilt or focus are applied inside the same lock, after the
                // angles.
                more?.Invoke(harness.Model);
            }
        }

        /// <summary>
        /// Runs a calibration: each manual step gets the user's action and is confirmed, each
        /// result is kept and accepted. Returns the results.
        /// </summary>
        private static List<ICalibrationResult> Run(ICalibration calibration, Action user, params ICalibrationParameter[] parameters)
        {
            // Filled from the event handler, which runs only while RunCalibrationBlocking is in
            // progress, so the list is complete when it is returned.
            var results = new List<ICalibrationResult>();
            // Handles only two states. WaitingForUser runs the user's action and then confirms, so
            // the instrument measures after the telescope has been moved. ReadyToSave copies the
            // results before confirming, which accepts them. Other states pass through untouched.
            EventHandler<CalibrationStepChangedEventArgs> onStep = (sender, e) =>
            {
                if (e.State == CalibrationState.WaitingForUser)
                {
                    // A null user is passed only for calibrations expected to have no manual step;
                    // reaching WaitingForUser with null would throw here.
                    user();
                    ((ICalibrationStepManual)e.Step).Confirm();
                }
                else if (e.State == CalibrationState.ReadyToSave)
                {
                    results.AddRange(((ICalibrationStepResult)e.Step).Results);
                    ((ICalibrationStepResult)e.Step).Confirm();
                }
            };
            // Subscribed before the run starts so the first step change is not missed.
            calibration.CalibrationStepChanged += onStep;
            try
            {
                calibration.RunCalibrationBlocking(parameters);
            }
            finally
            {
                // Removed in finally so that a failed run does not leave this handler attached.
                // Several tests run the same calibration object again, and a leftover handler
                // would then confirm steps and add results twice.
                calibration.CalibrationStepChanged -= onStep;
            }
            return results;
        }

        /// <summary>
        /// Builds the camera parameter through the calibration's own factory and sets the camera;
        /// the calibration is given it as a params argument to Run or to GetCalibrationRequirement.
        /// </summary>
        private static ICalibrationParameterCameraInformation CameraParameter(ICalibration calibration, CameraInformation camera)
        {
            var parameter = (ICalibrationParameterCameraInformation)calibration.CreateParameter(CalibrationParameterTypeVision.CameraInformation);
            parameter.CameraInformation = camera;
            return parameter;
        }

        /// <summary>
        /// Compares horizontal and vertical angles separately, each within Tolerance.
        /// </summary>
        private static void AssertNear((double Ha, double Va) expected, (double Ha, double Va) actual)
        {
            Assert.Equal(expected.Ha, actual.Ha, Tolerance);
            Assert.Equal(expected.Va, actual.Va, Tolerance);
        }

        private static void AssertCollimation((double Ha, double Va) expected, ICalibrationResult result)
        {
            // Fails unless the result is a collimation error, then compares its two angles.
            var error = Assert.IsAssignableFrom<ICalibrationResultCollimationError>(result);
            AssertNear(expected, (error.HorizontalAngle, error.VerticalAngle));
        }

        /// <summary>
        /// The settings delegate runs on the new target before SetTarget, so the instrument
        /// receives the target already configured.
        /// </summary>
        private static void SetTarget(DriverHarness harness, TargetType type, Action<ITarget> settings)
        {
            var targets = harness.Get<ISsiTargets>();
            var target = targets.CreateTarget(type);
            settings(target);
            targets.SetTarget(target);
        }

        /// <summary>
        /// Starts the video of a camera and waits for its first frames.
        /// </summary>
        private static ICameraFeatureVideo StartVideo(DriverHarness harness, CameraInformation camera)
        {
            // Video feature of the requested camera, obtained through ISsiVision.
            var video = harness.Get<ISsiVision>().GetCamera(camera).GetFeature<ICameraFeatureVideo>(CameraFeatureType.Video);
            int frames = 0;
            // Counts VideoUpdate events; the counter is read by WaitFor below.
            video.VideoUpdate += (sender, e) => frames++;
            video.StartVideo(new IVideoCaptureParameter[0]);
            // Waiting for two frames instead of one gives some evidence that the stream is
            // running, not only opened; WaitFor returns false if they do not arrive, and the
            // assertion then fails.
            Assert.True(DriverHarness.WaitFor(() => frames >= 2));
            return video;
        }

        [Fact]
        public void CompensatorCalibrationFindsTheTiltSensorsZeroAndCancelStopsIt()
        {
            using (var harness = new DriverHarness())
            {
                // The compensator calibration yields no result; its effect shows in the tilt
                // offset correction, which must equal the zero points the model was built with.
                var calibration = Calibration(harness, CalibrationType.Compensator);
                Assert.Empty(Run(calibration, null));
                Assert.Equal(CalibrationState.Completed, calibration.Steps.Single().State);
                var offset = harness.Get<ISsiCorrectionValues>().GetError<ITiltOffset>();
                Assert.Equal(harness.Model.TiltSensorZeroTrunnion, offset.Trunnion, Tolerance);
                Assert.Equal(harness.Model.TiltSensorZeroSighting, offset.Sighting, Tolerance);

                // A long calibration, cancelled on the way: the instrument stops it.
                harness.Model.CalibrationMilliseconds = 20000;
                // Started asynchronously so the test can observe the running task and cancel it
                // while it runs; the 20000 ms duration set above keeps it running long enough.
                var run = calibration.BeginRunCalibration(new ICalibrationParameter[0], null, null);
                // Cancelling only makes sense once the instrument has actually started the tilt
                // calibration task.
                Assert.True(DriverHarness.WaitFor(() => harness.Read(model => model.RunningTasks.ContainsKey(ImTask.TiltCalibration))));
                Assert.Equal(CalibrationType.Compensator, harness.Get<ISsiCalibration>().ActiveCalibrationType);
                calibration.CancelCalibration();
                // Fully qualified because the System namespace is imported and has its own
                // OperationCanceledException.
                Assert.Throws<Brimeto.Ssi.OperationCanceledException>(() => calibration.EndRunCalibration(run));
                Assert.Equal(CalibrationState.Cancelled, calibration.Steps.Single().State);
                // After the cancel, the task must be gone from the model and no calibration may be
                // active.
                Assert.False(harness.Read(model => model.RunningTasks.ContainsKey(ImTask.TiltCalibration)));
                Assert.Equal(CalibrationType.None, harness.Get<ISsiCalibration>().ActiveCalibrationType);
            }
        }

        [Fact]
        public void AutolockCalibrationSavesTheTrackerCollimationAndResetClearsIt()
        {
            using (var harness = new DriverHarness())
            {
                // The autolock calibration is run with a prism target in tracking mode.
                SetTarget(harness, TargetType.PrismAdvanced, target => ((IPrismAdvancedTarget)target).WorkingMode = WorkingMode.Tracking);
                // Tilt is set to twice the allowed range, so the calibration must refuse the
                // position before measuring.
                User(harness, model => model.TargetReading(true), model => model.TiltTrunnion = 2 * model.TiltRange);
                var tilted = Assert.Throws<InvalidCalibrationPositionException>(() => Run(Calibration(harness, CalibrationType.AutolockAutomatic), null));
                Assert.Contains("tilt out of range", tilted.Message);

                // The same target reading with zero tilt is accepted.
                User(harness, model => model.TargetReading(true), model => model.TiltTrunnion = 0);
                var results = Run(Calibration(harness, CalibrationType.AutolockAutomatic), null);

                // The model's true tracker collimation is what the instrument should compute; the
                // result and the stored correction must both match it.
                var expected = (harness.Model.TrackerTrueCollimationHa, harness.Model.TrackerTrueCollimationVa);
                AssertCollimation(expected, results.Single());
                var saved = harness.Get<ISsiCorrectionValues>().GetError<ITrackerCollimationError>();
                AssertNear(expected, (saved.HorizontalAngle, saved.VerticalAngle));

                // The reset calibration writes zero collimation into the model.
                Run(Calibration(harness, CalibrationType.AutolockReset), null);
                Assert.Equal((0.0, 0.0), (harness.Model.TrackerCollimationHa, harness.Model.TrackerCollimationVa));
            }
        }

        [Fact]
        public void CameraCalibrationOnBothFacesUpdatesTheCamerasCollimation()
        {
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 100))
            {
                var calibration = Calibration(harness, CalibrationType.Camera);
                // Each manual step aims at the camera target on whichever face the instrument is
                // on at that moment, so the two measurements come from different faces.
                var results = Run(calibration, () => User(harness, model => model.CameraTargetReading(CameraId.MeasureCamera, model.IsFace1)),
                    CameraParameter(calibration, CameraInformation.HorizontalCamera));

                // The test expects the HorizontalCamera parameter to act on the MeasureCamera
                // entry. The computed collimation must appear in the single result, in the model
                // and in the camera's calibration property.
                var expected = harness.Model.CameraTrueCollimation[CameraId.MeasureCamera];
                AssertCollimation(expected, results.Single());
                AssertNear(expected, harness.Model.CameraCollimation[CameraId.MeasureCamera]);
                var property = harness.Get<ISsiVision>().GetCamera(CameraInformation.MeasureCamera).Properties.OfType<ICameraImagePropertyCalibration>().Single();
                AssertNear(expected, (property.HorizontalCollimationError, property.VerticalCollimationError));
            }
        }

        [Fact]
        public void CameraCalibrationRefusesMeasurementsNotOnBothFacesOrOfAnotherTarget()
        {
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 100))
            {
                // Cast to the concrete CameraCalibration to reach Step6Result, which the interface
                // does not expose.
                var calibration = (Brimeto.Ssi.Interfaces.Vision.Calibration.CameraCalibration)Calibration(harness, CalibrationType.Camera);
                var camera = CameraParameter(calibration, CameraInformation.EyepieceOverview);

                // The user turns back to face 1 for the second measurement.
                var error = Assert.Throws<CalibrationException>(() =>
                    Run(calibration, () => User(harness, model => model.CameraTargetReading(CameraId.OverviewCamera, true)), camera));
                Assert.Contains("both Face 1 and Face 2", error.Message);
                // The failure ends the run at step 6, which is left Aborted.
                Assert.Equal(CalibrationState.Aborted, calibration.Step6Result.State);

                // The user aims at a target 10 % farther in face 2.
                User(harness, model => model.CameraTargetReading(CameraId.OverviewCamera, true));
                error = Assert.Throws<CalibrationException>(() => Run(calibration, () => User(harness, model =>
                {
                    // 40 m in face 1 against 44 m in face 2 differ by 10 %, twice the 5 % named in
                    // the message, so the run must fail.
                    model.TargetSlopeDistance = model.IsFace1 ? 40.0 : 44.0;
                    return model.CameraTargetReading(CameraId.OverviewCamera, model.IsFace1);
                }), camera));
                Assert.Contains("5%", error.Message);
                Assert.Equal(CalibrationError.UseOfNondesignatedTarget, error.CalibrationError);
                // Neither failed run may write a collimation into the model, and no calibration
                // may remain active.
                Assert.Empty(harness.Model.CameraCollimation);
                Assert.Equal(CalibrationType.None, harness.Get<ISsiCalibration>().ActiveCalibrationType);
            }
        }

        [Fact]
        public void CameraCalibrationAutomaticMeasuresBothFacesByItselfAndResetClearsIt()
        {
            using (var harness = new DriverHarness())
            {
                // Aims the telescope at the target on face 1 before the automatic calibration
                // starts.
                User(harness, model => model.TargetReading(true));
                var video = StartVideo(harness, CameraInformation.OverviewCamera);
                var calibration = Calibration(harness, CalibrationType.CameraAutomatic);
                var overview = CameraParameter(calibration, CameraInformation.EyepieceOverview);
                // With the eyepiece overview camera selected, the slope distance requirement
                // reports a minimum of 10.
                Assert.Equal(10, calibration.GetCalibrationRequirement<ICalibrationRequirementSlopeDistance>(
                    CalibrationRequirementTypeTotalstation.SlopeDistance, new[] { overview }).SlopeDistanceMin);

                // The user action does nothing, because the automatic calibration measures both
                // faces without manual aiming.
                var results = Run(calibration, () => { }, overview);
                var expected = harness.Model.CameraTrueCollimation[CameraId.OverviewCamera];
                AssertCollimation(expected, results.Single());
                AssertNear(expected, harness.Model.CameraCollimation[CameraId.OverviewCamera]);

                var reset = Calibration(harness, CalibrationType.CameraReset);
                // Reset with the Wideangle parameter is expected to zero the overview camera's
                // entry; the entry stays in the dictionary with the value (0, 0).
                Run(reset, null, CameraParameter(reset, CameraInformation.Wideangle));
                Assert.Equal((0.0, 0.0), harness.Model.CameraCollimation[CameraId.OverviewCamera]);

                // The tele camera needs a target 50 m away; this one is 42 m away. A plummet call
                // before it, which ignores the warning, does not switch the check off.
                Assert.True(double.IsNaN(calibration.GetCalibrationRequirement<ICalibrationRequirementSlopeDistance>(
                    CalibrationRequirementTypeTotalstation.SlopeDistance, new[] { CameraParameter(calibration, CameraInformation.ZoomableOverview) }).SlopeDistanceMin));
                // Switching from the overview video to the tele video sets up the tele camera's
                // run with the VerticalCamera parameter, which must be refused at this distance
                // without adding a tele collimation entry.
                video.StopVideo();
                StartVideo(harness, CameraInformation.TeleCamera);
                Assert.Throws<InvalidCalibrationPositionException>(() => Run(calibration, () => { }, CameraParameter(calibration, CameraInformation.VerticalCamera)));
                Assert.False(harness.Model.CameraCollimation.ContainsKey(CameraId.TeleCamera));
            }
        }

        [Fact]
        public void PlummetCalibrationAutomaticFindsTheRotationCentre()
        {
            using (var harness = new DriverHarness())
            {
                // The plummet calibration runs with the FootPrint video running.
                StartVideo(harness, CameraInformation.FootPrint);
                var calibration = Calibration(harness, CalibrationType.CameraAutomatic);
                var results = Run(calibration, () => { }, CameraParameter(calibration, CameraInformation.ZoomableOverview));

                // The model must hold a pixel correction of column 3 and row -2.
                Assert.Equal(((short)3, (short)-2), (harness.Model.PlummetCorrectionColumn, harness.Model.PlummetCorrectionRow));
                // Principal distance in pixels, derived from the first zoom level's field of view.
                // The expected angles are then atan(pixels / principal distance), column for the
                // horizontal angle and row for the vertical.
                double principalDistance = 640 * 100 / harness.Model.Cameras[CameraId.PlummetCamera].ZoomLevels[0].FieldOfView;
                AssertCollimation((Math.Atan(3 / principalDistance), Math.Atan(-2 / principalDistance)), results.Single());
            }
        }

        [Fact]
        public void AutoFocusCalibrationSetsTheOffsetOfEachFace()
        {
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 100))
            {
                // At each manual step the telescope is aimed at the target on the current face and
                // the focus is set to the model's sharp position, with false selecting the camera
                // focus.
                var results = Run(Calibration(harness, CalibrationType.AutoFocus),
                    () => User(harness, model => model.TargetReading(model.IsFace1), model => model.FocusPosition = model.SharpFocusPosition(false)));

                var offset = Assert.IsAssignableFrom<ICalibrationResultAutoFocusOffset>(results.Single());
                // The single result carries one offset per face; the model and the tele camera's
                // auto-focus property must hold the same pair.
                Assert.Equal((14.0, -9.0), (offset.OffsetFace1, offset.OffsetFace2));
                Assert.Equal((14.0, -9.0), (harness.Model.AutoFocusOffsetFace1, harness.Model.AutoFocusOffsetFace2));
                var property = harness.Get<ISsiVision>().GetCamera(CameraInformation.TeleCamera).Properties.OfType<ICameraImagePropertyAutoFocusCalibration>().Single();
                Assert.Equal((14.0, -9.0), (property.OffsetFace1, property.OffsetFace2));
            }
        }

        [Fact]
        public void LaserCalibrationSetsTheCollimationTheInstrumentCalculates()
        {
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 100))
            {
                // The laser calibration needs a laser pointer target in Low operation mode.
                SetTarget(harness, TargetType.LaserPointerAdvanced, target => ((ILaserPointerAdvancedTarget)target).OperationMode = LaserPointerOperationMode.Low);
                // Laser readings on whichever face is current give the instrument its two
                // measurements.
                var results = Run(Calibration(harness, CalibrationType.Laser), () => User(harness, model => model.LaserTargetReading(model.IsFace1)));

                // The laser collimation the instrument computes must match the model's true value,
                // both in the result and in the model.
                var expected = (harness.Model.LaserPointerTrueCollimationHa, harness.Model.LaserPointerTrueCollimationVa);
                AssertCollimation(expected, results.Single());
                AssertNear(expected, (harness.Model.LaserPointerCollimationHa, harness.Model.LaserPointerCollimationVa));
            }
        }

        [Fact]
        public void LaserFocusCalibrationSetsTheOffsetOfEachFace()
        {
            using (var harness = new DriverHarness(setup: model => model.ServoSpeed = 100))
            {
                // The same laser target setup is needed for the laser focus calibration.
                SetTarget(harness, TargetType.LaserPointerAdvanced, target => ((ILaserPointerAdvancedTarget)target).OperationMode = LaserPointerOperationMode.Low);
                // Like the auto-focus test, except that true selects the laser's sharp focus
                // position.
                var results = Run(Calibration(harness, CalibrationType.LaserFocus),
                    () => User(harness, model => model.TargetReading(model.IsFace1), model => model.FocusPosition = model.SharpFocusPosition(true)));

                var offset = Assert.IsAssignableFrom<ICalibrationResultAutoFocusOffset>(results.Single());
                // The offsets must reach both the result and the model's laser focus fields.
                Assert.Equal((6.0, 11.0), (offset.OffsetFace1, offset.OffsetFace2));
                Assert.Equal((6.0, 11.0), (harness.Model.LaserFocusOffsetFace1, harness.Model.LaserFocusOffsetFace2));
            }
        }
    }
}
