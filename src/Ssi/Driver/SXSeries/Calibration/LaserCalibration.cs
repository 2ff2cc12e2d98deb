/*
 * Determines the laser pointer's collimation error from measurements on both faces and writes it
 * to the instrument. Seven steps run in order: aim, measure on face 1, change face, aim again,
 * measure on face 2, show the result, and apply it. The measuring steps write angles and slope
 * distances into fields through out arguments, so later steps read what earlier ones stored. The
 * result step validates those fields and has the instrument calculate horizontal and vertical
 * collimation. The apply step validates again and writes those values back. A laser pointer target
 * that is switched off is rejected before any step runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Observations;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    class LaserCalibration : Brimeto.Ssi.Interfaces.TotalStation.Calibration.LaserCalibration
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;

        /// <summary>
        /// Angles measured on each face. CheckParameter may swap the two so that face 1 holds the
        /// smaller vertical angle.
        /// </summary>
        private SphericalAngles _measurementFace1;
        private SphericalAngles _measurementFace2;

        /// <summary>
        /// Slope distances measured on each face, compared by CheckParameter for consistency.
        /// </summary>
        private double _distanceFace1;
        private double _distanceFace2;

        /// <summary>
        /// The collimation error the instrument calculated in the result step; the apply step
        /// writes it.
        /// </summary>
        private double _collimationHa;
        /// <summary>
        /// Vertical part of the collimation error, paired with _collimationHa.
        /// </summary>
        private double _collimationVa;

        public LaserCalibration(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;

            CalibrationStepManual step1AimToTarget = new CalibrationStepManual(ManualAction.Aim);
            // Passing the fields as out arguments makes Measure write straight into them.
            CalibrationStepAutomatic step2MeasureOnFace1 = new CalibrationStepAutomatic(AutomaticAction.MeasureOnFace1, p => Measure(out _measurementFace1, out _distanceFace1));
            step2MeasureOnFace1.SetCancelAction(_sensor.Instrument.StopMeasurement);
            CalibrationStepAutomatic step3ChangeFace = new CalibrationStepAutomatic(AutomaticAction.ChangeFace, p => _sensor.Instrument.ChangeFace());
            CalibrationStepManual step4AimToTarget = new CalibrationStepManual(ManualAction.Aim);
            CalibrationStepAutomatic step5MeasureOnFace2 = new CalibrationStepAutomatic(AutomaticAction.MeasureOnFace1, p => Measure(out _measurementFace2, out _distanceFace2));
            step5MeasureOnFace2.SetCancelAction(_sensor.Instrument.StopMeasurement);

            Step1AimToTarget = step1AimToTarget;
            Step2MeasureOnFace1 = step2MeasureOnFace1;
            Step3ChangeFace = step3ChangeFace;
            Step4AimToTarget = step4AimToTarget;
            Step5MeasureOnFace2 = step5MeasureOnFace2;

            Step6Result = new CalibrationStepResult(GetResults);
            Step7ApplyResults = new CalibrationStepAutomatic(AutomaticAction.ApplyResults, Finalize);

            _runner = new CalibrationRunner(OnCalibrationStepChanged, Step1AimToTarget, Step2MeasureOnFace1, Step3ChangeFace, Step4AimToTarget, Step5MeasureOnFace2, Step6Result, Step7ApplyResults);
        }

        /// <summary>
        /// Both outputs are reset first, and because they are the fields themselves, a measurement
        /// that throws leaves them at Empty and 0. A zero distance is then rejected by
        /// CheckParameter, either directly for face 2 or through the 5% ratio for face 1.
        /// </summary>
        private void Measure(out SphericalAngles sphericalAngles, out double distance)
        {
            sphericalAngles = SphericalAngles.Empty;
            distance = 0;

            // Both an angle observation and a distance observation are required. If either is
            // missing, InvalidMeasurementException is thrown carrying the container.
            IObservationContainer observationContainer = _sensor.Instrument.Measure(true, 0.0, 0.0);

            if (observationContainer.HasObservation<IAngleObservation>())
            {
                IAngleObservation angleObservation = observationContainer.GetObservation<IAngleObservation>();
                sphericalAngles = angleObservation.Angles;
            }
            else
            {
                throw new InvalidMeasurementException(observationContainer, false);
            }

            if (observationContainer.HasObservation<IDistanceObservation>())
            {
                IDistanceObservation distanceObservation = observationContainer.GetObservation<IDistanceObservation>();
                distance = distanceObservation.SlopeDistance;
            }
            else
            {
                throw new InvalidMeasurementException(observationContainer, false);
            }
        }

        /// <summary>
        /// Because this is an iterator, validation and the instrument calculation run only when the
        /// result sequence is enumerated, not when GetResults is called.
        /// </summary>
        private IEnumerable<ICalibrationResult> GetResults(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);

            // The instrument computes the error from both faces' horizontal and vertical angles
            // and stores it in the fields that the apply step writes.
            _sensor.Instrument.CalculateLaserCollimationCalibration(_measurementFace1.HorizontalAngle, _measurementFace1.VerticalAngle,
                _measurementFace2.HorizontalAngle, _measurementFace2.VerticalAngle, out _collimationHa, out _collimationVa);
            yield return new CalibrationResultCollimationError(_collimationHa, _collimationVa);
        }

        private void CheckParameter(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            // Guards the division below by rejecting a distance of 0, which is the value left by a
            // failed measurement, as well as any negative distance.
            if (_distanceFace2 < double.Epsilon)
            {
                throw new CalibrationException("Distance measurement on Face 2 is invalid.", (int)CalibrationError.ErrorDuringExecution);
            }

            // The distances may differ by at most 5% relative to face 2. For example, 100 m and
            // 104 m give |1 − 0.9615| ≈ 0.038 and pass, while 100 m and 110 m give ≈ 0.091 and
            // fail.
            if (Math.Abs(1.0 - _distanceFace1 / _distanceFace2) > 0.05)
            {
                throw new CalibrationException("Distance on Face 1 and Face 2 differs too much! Maximum is 5%", (int)CalibrationError.ErrorDuringExecution);
            }

            // Orders the angle pairs by vertical angle so the face check below does not depend on
            // which face was measured first. Repeated calls leave the order unchanged.
            if (_measurementFace1.VerticalAngle > _measurementFace2.VerticalAngle)
            {
                var x = _measurementFace1;
                _measurementFace1 = _measurementFace2;
                _measurementFace2 = x;
            }

            // Requires one vertical angle in [0, π] and the other in [π, 2π], in radians. For
            // example, 1.5 and 4.8 pass, while 1.5 and 2.0 fail because both lie on the same face.
            if (!(_measurementFace1.VerticalAngle >= 0 && _measurementFace1.VerticalAngle <= Math.PI) || !(_measurementFace2.VerticalAngle >= Math.PI && _measurementFace2.VerticalAngle <= 2 * Math.PI))
            {
                throw new CalibrationException("Measurements were not taken on both Face 1 and Face 2.", (int)CalibrationError.ErrorDuringExecution);
            }
        }

        /// <summary>
        /// Validates again before writing, then applies the collimation values last stored by the
        /// result step.
        /// </summary>
        private void Finalize(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);
            _sensor.Instrument.SetLaserCollimationCalibration(_collimationHa, _collimationVa);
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
            return GetCalibrationRequirement(type);
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            if (IsSupported(type) == false)
            {
                throw new ArgumentException("Parameter Type is not supported.", "type");
            }

            throw new NotSupportedException("Calibration parameter type is not supported");
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            _sensor.CheckConnected();

            // This is set before the target check, so the finally block also clears it when that
            // check throws.
            _calibrationBase.ActiveCalibrationType = Type;

            try
            {
                // Targets that are not laser pointer advanced targets become null here and skip
                // the check.
                ILaserPointerAdvancedTarget target = _sensor.GetInterfaceInternal<ISsiTargets>().GetTarget() as ILaserPointerAdvancedTarget;

                if (target != null && target.OperationMode == LaserPointerOperationMode.OFF)
                {
                    throw new NoLaserPointerException();
                }

                CalibrationState state = _runner.RunSteps(parameters.ToArray());

                // Cancellation is raised as OperationCanceledException, and any other final state
                // returns normally.
                if (state == CalibrationState.Cancelled)
                {
                    throw new OperationCanceledException("Operation has been cancelled.");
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
