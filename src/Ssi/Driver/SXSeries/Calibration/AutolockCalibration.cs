/*
 * Runs the automatic Autolock (tracker) collimation calibration in three steps. An aim step has no
 * action, a second step asks the instrument to compute the tracker collimation error and checks
 * the returned status, and a result step reports the horizontal and vertical error. The computed
 * event is kept in a field that is shared by the measure step, the result step and the run method.
 * The run method writes the error to the instrument only when the runner ends in ReadyToSave. A
 * run needs a prism target in Tracker working mode, marks this type active on the shared base for
 * its duration, and turns a canceled run into OperationCanceledException. An optional
 * IgnoreWarning parameter lets a result with an out-of-range angle, distance or tilt still pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    internal class AutolockCalibration : AutolockCalibrationAutomatic
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;
        /// <summary>
        /// Null until CalibrateAction runs. GetResults and the save in RunCalibrationBlocking both
        /// read its Error, so they need step 2 to have completed first.
        /// </summary>
        private TrackerCollimationErrorCalcComplete_Event _lastCompleteEvent;
        
        public AutolockCalibration(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;

            var step2 = new CalibrationStepAutomatic(AutomaticAction.ChangeParameter, CalibrateAction);
            // Canceling step 2 calls the instrument's tracker-calibration cancel, so the
            // computation on the instrument is stopped as well.
            step2.SetCancelAction(sensor.Instrument.CancelTrackerCalibration);
            // The aim step does nothing when it runs. Its AutomaticAction.Aim kind is what
            // describes the step.
            Step1AimToTarget = new CalibrationStepAutomatic(AutomaticAction.Aim, o => { });
            Step2AutolockCalibration = step2;
            Step3Results = new CalibrationStepResult(GetResults);
            _runner = new CalibrationRunner(OnCalibrationStepChanged, Step1AimToTarget, Step2AutolockCalibration, Step3Results);
        }

        private void CalibrateAction(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            var ignoreWarning = false;
            // Only the first IgnoreWarning parameter counts. If there is none, warnings are
            // enforced.
            var parameter = calibrationParameters.OfType<ICalibrationParameterIgnoreWarning>().FirstOrDefault();

            if (parameter != null)
            {
                ignoreWarning = parameter.Ignore;
            }

            _lastCompleteEvent = _sensor.Instrument.CalculateTrackerCollimationError();

            var tiltOutOfRange = false;
            // Hard failures (no target, lost target, invalid distance, unknown status) always
            // throw, even when IgnoreWarning is set.
            switch (_lastCompleteEvent.Status)
            {
                // StdDevNotReached and TiltOutOfRange do not throw here. They only
                // set the tilt flag and then get the same position check as Ok.
                case MeasureStatus.StdDevNotReached:
                    tiltOutOfRange = true;
                    goto case MeasureStatus.Ok;
                case MeasureStatus.NoTarget:
                    throw new NoTargetException(@"No Target");
                case MeasureStatus.TargetLost:
                    throw new TargetLostException(@"Target lost");
                case MeasureStatus.TiltOutOfRange:
                    tiltOutOfRange = true;
                    goto case MeasureStatus.Ok;
                case MeasureStatus.InvalidDistance:
                    throw new NoTargetException(@"No distance could be retrieved");
                case MeasureStatus.Ok:
                    if (ignoreWarning == false)
                    {
                        // For example, with status Ok, VerticalAngleOk true, SlopeDistanceOk false
                        // and Ignore false, this throws with only the distance flag set. Setting
                        // Ignore true skips every position check, including the tilt check.
                        if (!_lastCompleteEvent.VerticalAngleOk || !_lastCompleteEvent.SlopeDistanceOk || tiltOutOfRange)
                        {
                            throw new InvalidCalibrationPositionException(_lastCompleteEvent.VerticalAngle, _lastCompleteEvent.SlopeDistance / 100000.0, !_lastCompleteEvent.VerticalAngleOk, !_lastCompleteEvent.SlopeDistanceOk, false, false, tiltOutOfRange);
                        }
                    }
                    break;
                default:
                    // Any status not listed above is treated as a failure, not as a success.
                    throw new CalibrationException("Unknown measure state during calibration");
            }
        }

        private IEnumerable<ICalibrationResult> GetResults(IEnumerable<ICalibrationParameter> parameters)
        {
            // This reads the event lazily at enumeration time, so step 2 must already have stored
            // it.
            yield return new CalibrationResultCollimationError(_lastCompleteEvent.Error.HorizontalAngle, _lastCompleteEvent.Error.VerticalAngle);
        }

        #region CalibrationBase

        public override IEnumerable<Interfaces.Calibration.CalibrationParameterType> ListSupportedParameterTypes()
        {
            // IgnoreWarning is the only parameter type this calibration accepts.
            yield return Interfaces.Calibration.CalibrationParameterType.IgnoreWarning;
        }

        public override IEnumerable<Interfaces.Calibration.CalibrationRequirementType> ListSupportedCalibrationRequirementTypes()
        {
            yield break;
        }

        public override ICalibrationRequirement GetCalibrationRequirement(Interfaces.Calibration.CalibrationRequirementType type)
        {
            throw new NotSupportedException(@"Calibration requirement type is not supported");
        }

        public override ICalibrationRequirement GetCalibrationRequirement(Interfaces.Calibration.CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            return GetCalibrationRequirement(type);
        }

        public override ICalibrationParameter CreateParameter(Interfaces.Calibration.CalibrationParameterType type)
        {
            // Types that IsSupported rejects raise ArgumentException here, before the
            // NotSupportedException fallback below.
            if (IsSupported(type) == false)
            {
                throw new ArgumentException(@"Parameter type is not supported.", nameof(type));
            }

            if (type == Interfaces.Calibration.CalibrationParameterType.IgnoreWarning)
            {
                // The parameter defaults to false, so position warnings are enforced unless the
                // caller sets Ignore.
                return new CalibrationParameterIgnoreWarning(false);
            }

            throw new NotSupportedException(@"Calibration parameter type is not supported");
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            _sensor.CheckConnected();

            _calibrationBase.ActiveCalibrationType = Type;
            try
            {
                // check tracker active
                if (_sensor.GetInterfaceInternal<ISsiTargets>().GetTarget() is IPrismAdvancedTarget prismTarget)
                {
                    // check prism in right mode
                    if (prismTarget.WorkingMode != WorkingMode.Tracker)
                    {
                        throw new WorkingModeException();
                    }
                }
                else
                {
                    throw new TargetNotSupportedException("Autolock calibration is only allowed in prism Autolock mode.");
                }

                // ToArray reads the parameter sequence once before the steps run.
                var finalState = _runner.RunSteps(parameters.ToArray());

                if (finalState == CalibrationState.Canceled)
                {
                    throw new OperationCanceledException(@"Operation has been canceled.");
                }

                // Only ReadyToSave writes the error to the instrument; other non-canceled states
                // return without saving.
                if (finalState == CalibrationState.ReadyToSave)
                {
                    _sensor.Instrument.SetTrackerCollimationError(new CollimationError(_lastCompleteEvent.Error.HorizontalAngle, _lastCompleteEvent.Error.VerticalAngle));
                }
            }
            finally
            {
                // The active type is reset even when a target check or a step throws.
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
