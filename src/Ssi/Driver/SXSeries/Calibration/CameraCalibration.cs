/*
 * Runs a two-face camera collimation calibration as seven steps: aim, measure, change face, aim
 * again, measure, compute and apply. The two measure steps write angles and slope distances into
 * fields. The compute and apply steps read those fields back, and each first runs CheckParameter,
 * which validates the values and orders them by face. RunCalibrationBlocking hands the caller's
 * parameters to the CalibrationRunner built from these steps, and marks this calibration as active
 * on the shared calibration base until the run returns or throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Request;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    internal class CameraCalibration : Brimeto.Ssi.Interfaces.Vision.Calibration.CameraCalibration
    {
        #region Members

        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;

        /// <summary>
        /// Measure writes these fields directly as out arguments. CheckParameter may swap the two
        /// angle sets so that the first one always has the smaller vertical angle.
        /// </summary>
        private SphericalAngles _measurementFace1;
        private SphericalAngles _measurementFace2;
        private double _distanceFace1;
        private double _distanceFace2;
        /// <summary>
        /// Set only in CheckParameter, from the parameters of that call, so the compute step and
        /// the apply step each use the camera their own parameters name.
        /// </summary>
        private CameraInformation _cameraId;

        #endregion

        #region Constructor

        public CameraCalibration(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;

            _calibrationBase = calibrationBase;

            var step1 = new CalibrationStepManual(ManualAction.AimPointAtTarget);
            var step2 = new CalibrationStepAutomatic(AutomaticAction.Measure, p =>
            {
                Measure(out _measurementFace1, out _distanceFace1);
            });
            step2.SetCancelAction(_sensor.Instrument.StopMeasurement); // Allow the measurement to be canceled if the user lose the optical connection with the target

            var step3 = new CalibrationStepAutomatic(AutomaticAction.ChangeFace, p => _sensor.Instrument.ChangeFace());
            var step4 = new CalibrationStepManual(ManualAction.AimPointAtTarget);
            var step5 = new CalibrationStepAutomatic(AutomaticAction.Measure, p =>
            {
                Measure(out _measurementFace2, out _distanceFace2);
            });
            step5.SetCancelAction(_sensor.Instrument.StopMeasurement); // Allow the measurement to be canceled if the user lose the optical connection with the target

            Step1AimToTarget = step1;
            Step2MeasureOnFace1 = step2;
            Step3ChangeFace = step3;
            Step4AimToTarget = step4;
            Step5MeasureOnFace2 = step5;
            // The result step only computes; step 7 is the one that writes the calibration to the
            // instrument.
            Step6Result = new CalibrationStepResult(GetResults);
            Step7ApplyResults = new CalibrationStepAutomatic(AutomaticAction.ApplyResults, Finalize);

            _runner = new CalibrationRunner(OnCalibrationStepChanged,
                Step1AimToTarget, Step2MeasureOnFace1, Step3ChangeFace, Step4AimToTarget, Step5MeasureOnFace2, Step6Result, Step7ApplyResults);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes one measurement and requires both an angle observation and a distance observation
        /// in it; if either is missing, it throws InvalidMeasurementException carrying the raw
        /// result.
        /// </summary>
        private void Measure(out SphericalAngles sphericalAngles, out double distance)
        {
            // The out targets are the face fields themselves, so these resets take effect even
            // when a later line throws. A failed measurement therefore leaves a zero distance,
            // which CheckParameter rejects.
            sphericalAngles = SphericalAngles.Empty;
            distance = 0;
            var result = _sensor.Instrument.Measure(true, 0.0, 0.0);
            if (result.HasObservation<Brimeto.Ssi.Interfaces.TotalStation.Observations.IAngleObservation>())
            {
                var angleObservation = result.GetObservation<Brimeto.Ssi.Interfaces.TotalStation.Observations.IAngleObservation>();
                sphericalAngles = angleObservation.Angles;
            }
            else
            {
                throw new Brimeto.Ssi.Interfaces.TotalStation.Observations.InvalidMeasurementException(result);
            }

            if (result.HasObservation<Brimeto.Ssi.Interfaces.TotalStation.Observations.IDistanceObservation>())
            {
                var distanceObservation = result.GetObservation<Brimeto.Ssi.Interfaces.TotalStation.Observations.IDistanceObservation>();
                distance = distanceObservation.SlopeDistance;
            }
            else
            {
                throw new Brimeto.Ssi.Interfaces.TotalStation.Observations.InvalidMeasurementException(result);
            }
        }

        /// <summary>
        /// This is an iterator, so the check and the instrument calculation run only when the
        /// caller enumerates it, and again on every enumeration. It yields one horizontal and
        /// vertical collimation error.
        /// </summary>
        private IEnumerable<ICalibrationResult> GetResults(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);

            _sensor.Instrument.CalculateCameraCollimationCalibration(_cameraId, _measurementFace1.HorizontalAngle, _measurementFace1.VerticalAngle,
                _measurementFace2.HorizontalAngle, _measurementFace2.VerticalAngle, out var collimationErrorOut);
            yield return new CalibrationResultCollimationError(collimationErrorOut.Ha, collimationErrorOut.Va);
        }

        /// <summary>
        /// Takes the camera from the first CameraInformation parameter and throws if there is none.
        /// </summary>
        private void CheckParameter(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            var cameraInformationParameter = calibrationParameters.OfType<CalibrationParameterCameraInformation>().FirstOrDefault();
            if (cameraInformationParameter == null)
            {
                throw new ArgumentNullException(nameof(CameraInformation));
            }
            _cameraId = cameraInformationParameter.CameraInformation;

            // A zero distance, as left by a failed face 2 measurement, is rejected before it is
            // used as the divisor below.
            if (_distanceFace2 < double.Epsilon)
            {
                // Throwing an exception instead of returning false to differentiate between 'not calibrating'  and 'calibration data is out of boundaries'
                throw new ArgumentNullException("Distance measurement on Face 2 is invalid.");
            }

            // The two distances must agree within 5 percent of face 2. For example, 100 against
            // 104 gives |1 - 0.962| = 0.038 and passes, while 100 against 110 gives 0.091 and
            // throws.
            if (Math.Abs(1 - _distanceFace1 / _distanceFace2) > 0.05)
            {
                throw new CalibrationException("Distance on Face 1 and Face 2 differs too much! Maximum is 5%",
                    CalibrationException.ErrorCode.UseOfNondesignatedTarget);
            }

            // The swap writes back to the fields, so when the apply step runs this check again it
            // finds them already ordered and changes nothing.
            if (_measurementFace1.VerticalAngle > _measurementFace2.VerticalAngle)
            {
                // Let swap the two measurements so measurement face 1 will always be with face left
                var temp = _measurementFace1;
                _measurementFace1 = _measurementFace2;
                _measurementFace2 = temp;
            }

            // Vertical angles are in radians. After the swap, face 1 must lie in [0, π] and face 2
            // in [π, 2π]. For example, 1.6 and 4.7 pass, but two readings near 1.6 fail.
            if (!(_measurementFace1.VerticalAngle >= 0 && _measurementFace1.VerticalAngle <= Math.PI &&
                _measurementFace2.VerticalAngle >= Math.PI && _measurementFace2.VerticalAngle <= 2 * Math.PI))
            {
                // User did not take measurement on face 1 and face 2
                throw new CalibrationException("Measurements were not taken on both Face 1 and Face 2.",
                    CalibrationException.ErrorCode.UseOfNondesignatedTarget);
            }
        }

        /// <summary>
        /// Runs the check again on its own parameter set, then writes the stored face angles for
        /// the selected camera to the instrument.
        /// </summary>
        private void Finalize(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);
            _sensor.Instrument.UpdateCameraCollimationCalibration(_cameraId, _measurementFace1.HorizontalAngle, _measurementFace1.VerticalAngle,
                _measurementFace2.HorizontalAngle, _measurementFace2.VerticalAngle);
        }

        #endregion

        #region Methods: Public Overrides

        /// <summary>
        /// The camera is the only parameter this calibration accepts, and it offers no requirement
        /// types; the single-argument GetCalibrationRequirement always throws, and the overload
        /// that takes parameters defers to it.
        /// </summary>
        public override IEnumerable<CalibrationParameterType> ListSupportedParameterTypes()
        {
            yield return CalibrationParameterTypeVision.CameraInformation;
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

        /// <summary>
        /// Types are matched by reference. The camera parameter defaults to the eyepiece overview
        /// and offers it together with the horizontal and vertical cameras.
        /// </summary>
        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            if (!IsSupported(type))
            {
                throw new ArgumentException("Parameter Type is not supported.", nameof(type));
            }

            if (ReferenceEquals(type, CalibrationParameterTypeVision.CameraInformation))
            {
                return new CalibrationParameterCameraInformation(CameraInformation.EyepieceOverview,
                    new List<CameraInformation> { CameraInformation.EyepieceOverview, CameraInformation.HorizontalCamera, CameraInformation.VerticalCamera });
            }

            throw new NotSupportedException("Calibration parameter type is not supported");
        }

        /// <summary>
        /// Fails first if the sensor is not connected. Type stays the active calibration only while
        /// the steps run; the finally block resets it to None whether the run completes, is
        /// cancelled or throws.
        /// </summary>
        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            _sensor.CheckConnected();

            _calibrationBase.ActiveCalibrationType = Type;

            try
            {
                // A prism target in tracking mode stops the calibration before any step runs. Any
                // other target, or none, lets it go ahead.
                IPrismAdvancedTarget data = _sensor.GetInterfaceInternal<ISsiTargets>().GetTarget() as IPrismAdvancedTarget;
                if (data != null && data.WorkingMode == WorkingMode.Tracking)
                {
#pragma warning disable 612
                    throw new WorkingModeException();
#pragma warning restore 612
                }

                // The parameters are copied to an array once, so every step gets the same set. A
                // run that ends in the Cancel state reaches the caller as
                // OperationCanceledException.
                if (_runner.RunSteps(parameters.ToArray()) == CalibrationState.Cancel)
                {
                    throw new OperationCanceledException("Operation has been canceled.");
                }
            }
            finally
            {
                _calibrationBase.ActiveCalibrationType = Brimeto.Ssi.Interfaces.Calibration.CalibrationType.None;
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
