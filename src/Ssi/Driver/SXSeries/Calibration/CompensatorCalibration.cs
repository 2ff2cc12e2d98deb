/*
 * Runs the instrument's tilt offset calibration as one automatic step that can be cancelled
 * through the instrument. Before the step runs, RunCalibrationBlocking checks the current target.
 * A prism advanced target must be in ARC working mode, and a direct reflex target must not be
 * using its laser pointer. The active calibration type on the shared base is set for the run and
 * cleared afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    class CompensatorCalibration : Brimeto.Ssi.Interfaces.TotalStation.Calibration.CompensatorCalibration
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;

        public CompensatorCalibration(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;

            // The step ignores the parameters it receives, since no parameter types are supported.
            CalibrationStepAutomatic step1Calibrate = new CalibrationStepAutomatic(AutomaticAction.Calibrate, p => _sensor.Instrument.CalibrateTiltOffset());
            // Registers the instrument's tilt calibration cancel as this step's cancel action.
            step1Calibrate.SetCancelAction(_sensor.Instrument.CancelTiltCalibration);
            Step1Calibrate = step1Calibrate;

            _runner = new CalibrationRunner(OnCalibrationStepChanged, Step1Calibrate);
        }


        public override IEnumerable<CalibrationParameterType> ListSupportedParameterTypes()
        {
            yield break;
        }

        public override IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes()
        {
            yield break;
        }

        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type)
        {
            throw new NotSupportedException("Calibration Requirement type is not supported");
        }

        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            // The parameters are ignored, and the call always ends in the NotSupportedException
            // above.
            return GetCalibrationRequirement(type);
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            throw new NotSupportedException("Calibration parameter type is not supported");
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            _sensor.CheckConnected();

            // This is set before the target checks, so the finally block clears it even when a
            // target check throws.
            _calibrationBase.ActiveCalibrationType = Type;

            try
            {
                ITarget target = _sensor.GetInterfaceInternal<ISsiTargets>().GetTarget();

                // Targets of any other type pass both checks.
                if (target is IPrismAdvancedTarget && ((IPrismAdvancedTarget)target).WorkingMode != WorkingMode.ARC)
                {
                    throw new WorkingModeException();
                }
                if (target is IDirectReflexTarget && ((IDirectReflexTarget)target).UseLaserPointer)
                {
                    throw new LaserPointerException();
                }

                CalibrationState state = _runner.RunSteps(parameters.ToArray());

                // Cancellation is raised as OperationCanceledException, and any other final state
                // returns normally.
                if (state == CalibrationState.Cancelled)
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

        public override IEnumerable<ICalibrationStep> Steps { get { return _runner.Steps; } }
    }
}
