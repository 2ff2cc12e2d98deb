/*
 * Runs a camera collimation calibration in four steps: aim, an automatic measurement by the
 * instrument, computing results and applying them. The constructor asks the instrument which of
 * four cameras support this and keeps that list. CheckParameter checks each later request against
 * the list and stores the chosen camera and the warning flag in fields. The measure step fills
 * four stored values, which the result and apply steps pass back to the instrument. The minimum
 * slope distance offered as a requirement depends on the selected camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Request;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    internal class CameraCalibrationAutomatic : Brimeto.Ssi.Interfaces.Vision.Calibration.CameraCalibrationAutomatic
    {
        #region Members

        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;

        /// <summary>
        /// Starts as the first supported camera, or as the enum's default value when the instrument
        /// supports none. Each CheckParameter call that passes the camera check replaces it, and
        /// the parameterless GetCalibrationRequirement reads whatever it holds at that moment.
        /// </summary>
        private CameraInformation _cameraId;
        private bool _ignoreWarning;

        private double _measurementFace1Value1;
        private double _measurementFace1Value2;
        private double _measurementFace2Value1;
        private double _measurementFace2Value2;

        /// <summary>
        /// Filled once in the constructor in a fixed order: eyepiece overview, horizontal,
        /// vertical, zoomable overview. Its first entry is the default offered to callers.
        /// </summary>
        private readonly List<CameraInformation> _supportedCameras;

        #endregion

        #region Constructor

        public CameraCalibrationAutomatic(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;
            _supportedCameras = new List<CameraInformation>();

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.EyepieceOverview))
            {
                _supportedCameras.Add(CameraInformation.EyepieceOverview);
            }

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.HorizontalCamera))
            {
                _supportedCameras.Add(CameraInformation.HorizontalCamera);
            }

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.VerticalCamera))
            {
                _supportedCameras.Add(CameraInformation.VerticalCamera);
            }

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.ZoomableOverview))
            {
                _supportedCameras.Add(CameraInformation.ZoomableOverview);
            }

            _cameraId = _supportedCameras.FirstOrDefault();

            Step1AimToTarget = new CalibrationStepManual(ManualAction.AimPointAtTarget);

            var step2 = new CalibrationStepAutomatic(AutomaticAction.Measure, Measure);
            // Cancelling this step asks the instrument to cancel its camera calibration.
            step2.SetCancelAction(_sensor.Instrument.CancelCameraCalibration);
            Step2Measure = step2;

            Step3Result = new CalibrationStepResult(GetResults);
            Step4ApplyResults = new CalibrationStepAutomatic(AutomaticAction.ApplyResults, Finalize);

            _runner = new CalibrationRunner(OnCalibrationStepChanged,
                Step1AimToTarget, Step2Measure, Step3Result, Step4ApplyResults);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the parameters and selects the camera first. It then gets the slope distance
        /// requirement for those parameters and has the instrument take the measurements, passing
        /// the warning flag and the minimum distance. The four results go straight into the fields.
        /// </summary>
        private void Measure(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);

            var requirement = base.GetCalibrationRequirement<ICalibrationRequirementSlopeDistance>(CalibrationRequirementTypeTotalstation.SlopeDistance, calibrationParameters);

            _sensor.Instrument.GetCameraCollimationCalibrationMeasurementPoints(_cameraId, out _measurementFace1Value1, out _measurementFace1Value2,
                out _measurementFace2Value1, out _measurementFace2Value2, _ignoreWarning, requirement.SlopeDistanceMin);
        }

        /// <summary>
        /// A lazy iterator: the check and the calculation run only on enumeration. It yields one
        /// horizontal and vertical collimation error computed from the values Measure stored.
        /// </summary>
        private IEnumerable<ICalibrationResult> GetResults(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);
            _sensor.Instrument.CalculateCameraCollimationCalibration(_cameraId, _measurementFace1Value1, _measurementFace1Value2,
                _measurementFace2Value1, _measurementFace2Value2, out var collimationErrorOut);
            yield return new CalibrationResultCollimationError(collimationErrorOut.Ha, collimationErrorOut.Va);
        }

        /// <summary>
        /// Null parameters throw. A camera parameter that is missing, or names a camera the
        /// instrument did not report, also throws, before _cameraId is reassigned, so the earlier
        /// camera selection survives a rejected call.
        /// </summary>
        private void CheckParameter(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            if (calibrationParameters == null)
            {
                throw new ArgumentNullException(nameof(calibrationParameters));
            }

            CalibrationParameterIgnoreWarning ignoreWarningParameter = calibrationParameters.OfType<CalibrationParameterIgnoreWarning>().FirstOrDefault();
            // Each call takes the flag from its own parameters; false when absent.
            _ignoreWarning = ignoreWarningParameter != null && ignoreWarningParameter.Ignore;

            var cameraInformationParameter = calibrationParameters.OfType<CalibrationParameterCameraInformation>().FirstOrDefault();
            if (cameraInformationParameter == null || !_supportedCameras.Contains(cameraInformationParameter.CameraInformation))
            {
                throw new ArgumentNullException(nameof(CameraInformation));
            }
            _cameraId = cameraInformationParameter.CameraInformation;

            // Plasma camera doesn't support 2 measurements per face
            if (_cameraId == CameraInformation.ZoomableOverview)
            {
                // This override holds for this call only.
                _ignoreWarning = true;
            }
        }

        /// <summary>
        /// Validates its own parameters again, then writes the stored values for the selected
        /// camera to the instrument.
        /// </summary>
        private void Finalize(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);
            _sensor.Instrument.UpdateCameraCollimationCalibration(_cameraId, _measurementFace1Value1, _measurementFace1Value2,
                _measurementFace2Value1, _measurementFace2Value2);
        }

        #endregion

        #region Methods: Public Overrides

        public override IEnumerable<CalibrationParameterType> ListSupportedParameterTypes()
        {
            yield return CalibrationParameterType.IgnoreWarning;
            yield return CalibrationParameterTypeVision.CameraInformation;
        }

        public override IEnumerable<CalibrationRequirementType> ListSupportedCalibrationRequirementTypes()
        {
            yield return CalibrationRequirementTypeTotalstation.SlopeDistance;
        }

        /// <summary>
        /// The camera switch runs before the type check, so an unknown camera throws
        /// ArgumentOutOfRangeException even when the requested type is unsupported. For example,
        /// the horizontal camera gives a minimum of 20 and a maximum of NaN, and the zoomable
        /// overview gives NaN for both.
        /// </summary>
        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type)
        {
            double minSlopeDistance;
            switch (_cameraId)
            {
                case CameraInformation.EyepieceOverview:
                    minSlopeDistance = 10;
                    break;
                case CameraInformation.HorizontalCamera:
                    minSlopeDistance = 20;
                    break;
                case CameraInformation.VerticalCamera:
                    minSlopeDistance = 50;
                    break;
                case CameraInformation.ZoomableOverview:
                    minSlopeDistance = double.NaN;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (ReferenceEquals(type, CalibrationRequirementTypeTotalstation.SlopeDistance))
            {
                return new CalibrationRequirementSlopeDistance(minSlopeDistance, double.NaN);
            }

            throw new NotSupportedException("Calibration requirement type is not supported");
        }

        /// <summary>
        /// Selects the camera from the parameters first, so the requirement returned matches that
        /// camera and not the earlier selection.
        /// </summary>
        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            CheckParameter(parameters);

            return GetCalibrationRequirement(type);
        }

        /// <summary>
        /// The camera parameter defaults to the first supported camera and offers the whole
        /// supported list; the warning flag starts as false.
        /// </summary>
        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            if (!IsSupported(type))
            {
                throw new ArgumentException("Parameter type is not supported.", nameof(type));
            }

            if (ReferenceEquals(type, CalibrationParameterTypeVision.CameraInformation))
            {
                return new CalibrationParameterCameraInformation(_supportedCameras.First(), _supportedCameras);
            }

            if (ReferenceEquals(type, CalibrationParameterType.IgnoreWarning))
            {
                return new CalibrationParameterIgnoreWarning(false);
            }

            throw new NotSupportedException("Calibration parameter type is not supported");
        }

        /// <summary>
        /// Fails first if the sensor is not connected. Type stays the active calibration only while
        /// the steps run, and the finally block sets it back to None on every exit path.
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

                // The parameters are copied to an array once, so every step receives the same set.
                // A run that ends in the Cancel state is reported as OperationCanceledException.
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
