/*
 * Runs a seven-step auto-focus offset calibration on the instrument. The user centers the target
 * with manual focus, the instrument computes an offset on the first face, the telescope changes
 * face, the user centers again, and a second offset is computed; both offsets are then reported
 * and written back to the instrument. The two offsets sit in fields that the measure steps fill
 * and that the result and save steps read, so those later steps depend on both measure steps
 * having run first. RunCalibrationBlocking marks this calibration type as active on the shared
 * calibration base while it runs, refuses to start while the target camera is in auto focus, and
 * turns a canceled run into OperationCanceledException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using CalibrationParameterType = Brimeto.Ssi.Interfaces.Calibration.CalibrationParameterType;
using CalibrationRequirementType = Brimeto.Ssi.Interfaces.Calibration.CalibrationRequirementType;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    class AutoFocusCalibration : Interfaces.TotalStation.Calibration.AutoFocusCalibration
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;
        /// <summary>
        /// Both offsets stay 0 until their measure step runs, and they are not cleared between
        /// runs.
        /// </summary>
        private double _offsetFace1, _offsetFace2;

        public AutoFocusCalibration(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;
            Step1AdjustFocus = new CalibrationStepManual(ManualAction.TargetAtCenter);
            // The step ignores its parameters and writes the instrument's computed offset straight
            // into the face-1 field through the out argument.
            Step2MeasureOnFace1 = new CalibrationStepAutomatic(AutomaticAction.ChangeParameter, p => Measure(out _offsetFace1));
            Step3ChangeFace = new CalibrationStepAutomatic(AutomaticAction.Move, p =>
            {
                _sensor.Instrument.ChangeFace();
            });
            Step4AdjustFocus = new CalibrationStepManual(ManualAction.TargetAtCenter);
            Step5MeasureOnFace2 = new CalibrationStepAutomatic(AutomaticAction.ChangeParameter, p => Measure(out _offsetFace2));

            Step6Result = new CalibrationStepResult(GetResults);
            Step7ApplyResults = new CalibrationStepAutomatic(AutomaticAction.Save, Finalize);

            // The steps are handed to the runner in exactly this order; the focus, measure,
            // face-change and save sequence relies on that order.
            _runner = new CalibrationRunner(OnCalibrationStepChanged, Step1AdjustFocus, Step2MeasureOnFace1, Step3ChangeFace, Step4AdjustFocus, Step5MeasureOnFace2, Step6Result, Step7ApplyResults);
        }

        /// <summary>
        /// Use manual focus and the Target needs to be centered as good as possible to measure
        /// the right values.
        /// </summary>
        /// <param name="offset">offset for face</param>
        private void Measure(out double offset)
        {
            _sensor.Instrument.CalculateUserAutoFocusCalibration(out offset);
        }

        /// <summary>
        /// As an iterator, this reads the offset fields only when the result is enumerated, not
        /// when the method is called.
        /// </summary>
        private IEnumerable<ICalibrationResult> GetResults(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            yield return new CalibrationResultAutoFocusOffset(_offsetFace1, _offsetFace2);
        }

        private void Finalize(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            _sensor.Instrument.SetUserAutoFocusCalibration(_offsetFace1, _offsetFace2);
        }

        #region CalibrationBase

        /// <summary>
        /// Nothing is listed here, which matches CreateParameter throwing for every type.
        /// </summary>
        public override IEnumerable<CalibrationParameterType> ListSupportedParameterTypes()
        {
            yield break;
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            throw new NotSupportedException(@"Calibration Parameter type is not supported");
        }

        public override IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes()
        {
            yield break;
        }

        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type)
        {
            throw new NotSupportedException(@"Calibration Requirement type is not supported");
        }

        /// <summary>
        /// The parameters are ignored, so this throws exactly as the single-argument overload does.
        /// </summary>
        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            return GetCalibrationRequirement(type);
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            // The check runs before the try, so if it throws, the active calibration type on the
            // base is left untouched.
            _sensor.CheckConnected();

            _calibrationBase.ActiveCalibrationType = Type;
            try
            {
                // The null check below lets a camera without a focus feature proceed, and only
                // auto focus mode blocks the run.
                var focusCamera = _sensor.GetInterfaceInternal<ISsiVision>().GetCamera(CameraInformation.Target)
                    .GetFeature<ICameraFeatureFocus>(CameraFeatureType.Focus);

                if (focusCamera != null && focusCamera.FocusMode == FocusMode.Auto)
                {
                    //we do not allow calibration, because it does not work for autofocus
                    throw new WorkingModeException();
                }

                // ToArray reads the parameter sequence once. Only a Canceled final state becomes
                // an exception; any other state returns normally.
                if (_runner.RunSteps(parameters.ToArray()) == CalibrationState.Canceled)
                {
                    throw new OperationCanceledException(@"Operation has been canceled.");
                }
            }
            finally
            {
                // The active type is reset even when WorkingModeException or a step failure
                // escapes.
                _calibrationBase.ActiveCalibrationType = Interfaces.Calibration.CalibrationType.None;
            }
        }

        public override void EndRunCalibration(IAsyncResult asyncResult)
        {
            AsyncHelper.EndMethod(asyncResult);
        }

        public override IEnumerable<ICalibrationStep> Steps => _runner.Steps;

        #endregion
    }
}
