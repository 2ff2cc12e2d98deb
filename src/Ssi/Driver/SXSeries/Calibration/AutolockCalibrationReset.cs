/*
 * Resets the instrument's tracker collimation error through a single automatic Save step run by a
 * CalibrationRunner. It takes no parameters and has no requirements, so every query for one throws
 * NotSupportedException. The run first checks the connection, then marks this calibration type
 * active on the shared base until the run ends, and turns a canceled run into
 * OperationCanceledException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using CalibrationParameterType = Brimeto.Ssi.Interfaces.Calibration.CalibrationParameterType;
using CalibrationRequirementType = Brimeto.Ssi.Interfaces.Calibration.CalibrationRequirementType;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    internal class AutolockCalibrationReset : Interfaces.TotalStation.Calibration.AutolockCalibrationReset
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;

        public AutolockCalibrationReset(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;
            // This is the only step. Its action ignores the parameters and calls the instrument's
            // tracker-error reset.
            Step1ResetCalibration = new CalibrationStepAutomatic(AutomaticAction.Save, Reset);
            _runner = new CalibrationRunner(OnCalibrationStepChanged, Step1ResetCalibration);
        }

        private void Reset(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            _sensor.Instrument.ResetTrackerCollimationError();
        }

        #region CalibrationBase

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
            throw new NotSupportedException(@"Calibration requirement type is not supported");
        }

        /// <summary>
        /// The parameters are ignored, so this always throws through the single-argument overload.
        /// </summary>
        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            return GetCalibrationRequirement(type);
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            throw new NotSupportedException(@"Calibration parameter type is not supported");
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            // The check runs outside the try, so if it throws, the active calibration type is
            // never set.
            _sensor.CheckConnected();

            _calibrationBase.ActiveCalibrationType = Type;
            try
            {
                // Only a Canceled final state becomes an exception; any other state returns
                // normally.
                if (_runner.RunSteps(parameters.ToArray()) == CalibrationState.Canceled)
                {
                    throw new OperationCanceledException(@"Operation has been canceled.");
                }
            }
            finally
            {
                // The active type returns to None whether the reset succeeds, fails or is
                // canceled.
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
