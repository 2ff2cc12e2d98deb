/*
 * Runs a seven-step user laser focus calibration: a manual step, a measurement on face 1, a face
 * change, a second manual step, a measurement on face 2, a result step, and a step that writes
 * both offsets to the instrument. The constructor builds the steps and passes them in that order
 * to a CalibrationRunner, and the measurement lambdas store offsets in fields that GetResults and
 * Finalize read later. RunCalibrationBlocking checks the off-axis camera focus mode and the active
 * target, and marks this calibration active on the shared calibration base until the runner
 * returns.
 */
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    internal class LaserFocusCalibration : Interfaces.TotalStation.Calibration.LaserFocusCalibration
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        /// <summary>
        /// The measurement steps write these fields through out arguments, and GetResults and
        /// Finalize read them; they cannot be readonly because the step lambdas assign them after
        /// construction, and both start at 0.0.
        /// </summary>
        private double _offsetFace1;
        private double _offsetFace2;
        private readonly CalibrationRunner _runner;

        public LaserFocusCalibration(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;

            Step1AdjustFocus = new CalibrationStepManual(ManualAction.Remount);
            // Measure(out _offsetFace1) writes into the field when the step runs, not when the
            // lambda is created.
            Step2MeasureOnFace1 = new CalibrationStepAutomatic(AutomaticAction.Wait, (p) => Measure(out _offsetFace1));
            Step3ChangeFace = new CalibrationStepAutomatic(AutomaticAction.ManualInteraction, (p) => _sensor.Instrument.ChangeFace());
            Step4AdjustFocus = new CalibrationStepManual(ManualAction.Remount);
            Step5MeasureOnFace2 = new CalibrationStepAutomatic(AutomaticAction.Wait, (p) => Measure(out _offsetFace2));
            Step6Result = new CalibrationStepResult(GetResults);
            Step7ApplyResults = new CalibrationStepAutomatic(AutomaticAction.None, Finalize);
            
            _runner = new CalibrationRunner(OnCalibrationStepChanged,
                Step1AdjustFocus,
                Step2MeasureOnFace1,
                Step3ChangeFace,
                Step4AdjustFocus,
                Step5MeasureOnFace2,
                Step6Result,
                Step7ApplyResults
            );
        }

        private void Measure(out double offset)
        {
            _sensor.Instrument.CalculateUserLaserFocusCalibration(out offset);
        }

        /// <summary>
        /// As an iterator, the result is built only when the sequence is enumerated, so it holds
        /// whatever offsets are stored at that moment; the parameters are not used.
        /// </summary>
        private IEnumerable<ICalibrationResult> GetResults(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            yield return new CalibrationResultAutoFocusOffset(_offsetFace1, _offsetFace2);
        }

        /// <summary>
        /// Writes both stored offsets to the instrument; if a measurement step has not run, the
        /// field still holds its earlier value. The parameters are not used.
        /// </summary>
        private void Finalize(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            _sensor.Instrument.SetUserLaserFocusCalibration(_offsetFace1, _offsetFace2);
        }

        public override IEnumerable<ICalibrationStep> Steps => _runner.Steps;

        /// <summary>
        /// Returns an empty sequence, which matches CreateParameter rejecting every type.
        /// </summary>
        public override IEnumerable<CalibrationParameterType> ListSupportedParameterTypes()
        {
            yield break;
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            throw new NotSupportedException("Calibration Parameter type is not supported");
        }

        public override IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes()
        {
            yield break;
        }

        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type)
        {
            throw new NotSupportedException("Calibration Requirement type is not supported");
        }

        /// <summary>
        /// Delegates to the one-argument overload, so it also throws NotSupportedException for
        /// every type.
        /// </summary>
        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            return GetCalibrationRequirement(type);
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            // Runs before the active type is set, so if it throws, the calibration base is left
            // untouched.
            _sensor.CheckConnected();
            // Set just before the try, so the finally always resets it to None, whether the run
            // succeeds, fails or is cancelled.
            _calibrationBase.ActiveCalibrationType = Type;
            try
            {
                var camera = _sensor.GetInterfaceInternal<ISsiVision>().GetCamera(CameraInformation.OffAxis);
                var cameraFocus = camera.GetFeature<ICameraFeatureFocus>(CameraFeatureType.Focus);
                // A missing focus feature (null) is allowed; only continuous focus on the off-axis
                // camera stops the run.
                if (cameraFocus != null && cameraFocus.FocusMode == FocusMode.Continuous)
                {
                    throw new WorkingModeException();
                }

                var activeTarget = _sensor.GetInterfaceInternal<ISsiTargets>().GetTarget();
                if (activeTarget is ILaserPointerAdvancedTarget lptAdvanced &&
                    lptAdvanced.OperationMode == LaserPointerOperationMode.Continuous)
                {
                    throw new NoLaserPointerException();
                }

                // ToArray throws ArgumentNullException for null parameters, and a Halted result
                // from the runner becomes an OperationCanceledException.
                if (_runner.RunSteps(parameters.ToArray()) == CalibrationState.Halted)
                {
                    throw new OperationCanceledException("Operation has been canceled.");
                }
            }
            finally
            {
                _calibrationBase.ActiveCalibrationType = CalibrationType.None;
            }
        }

        public override void EndRunCalibration(IAsyncResult asyncResult)
        {
            AsyncHelper.EndMethod(asyncResult);
        }
    }
}
