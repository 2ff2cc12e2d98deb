/*
 * Resets the automatic camera calibration of one instrument camera in a single automatic step. The
 * constructor asks the instrument which of four cameras support automatic calibration, keeps those
 * in order, and makes the first one the default target. When the step runs, the parameters are
 * checked and the camera named in the CameraInformation parameter becomes the target, then the
 * instrument reset is called for it. RunCalibrationBlocking marks the shared calibration base as
 * active only for the length of the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Calibration;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.Driver.SXSeries.Calibration
{
    class CameraCalibrationReset : Brimeto.Ssi.Interfaces.Vision.Calibration.CameraCalibrationReset
    {
        private readonly SXSeriesSensor _sensor;
        private readonly SsiCalibrationBase _calibrationBase;
        private readonly CalibrationRunner _runner;

        /// <summary>
        /// Camera that Reset passes to the instrument. CheckParameter overwrites it with each
        /// validated request, so it holds the last camera that passed validation.
        /// </summary>
        private CameraInformation _cameraId;

        /// <summary>
        /// Cameras the instrument reports as supporting automatic calibration, in the order
        /// Wideangle, Telephoto, Coaxial, SidesightRight. It is used both to validate requests and
        /// as the choice list offered by CreateParameter.
        /// </summary>
        private readonly List<CameraInformation> _supportedCameras; 
            

        public CameraCalibrationReset(SXSeriesSensor sensor, SsiCalibrationBase calibrationBase)
        {
            _sensor = sensor;
            _calibrationBase = calibrationBase;

            #region Check Supported Cameras

            _supportedCameras = new List<CameraInformation>();

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.Wideangle))
            {
                _supportedCameras.Add(CameraInformation.Wideangle);
            }

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.Telephoto))
            {
                _supportedCameras.Add(CameraInformation.Telephoto);
            }

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.Coaxial))
            {
                _supportedCameras.Add(CameraInformation.Coaxial);
            }

            if (_sensor.Instrument.SupportsAutomaticCameraCalibration(CameraInformation.SidesightRight))
            {
                _supportedCameras.Add(CameraInformation.SidesightRight);
            }

          // When no camera is supported, FirstOrDefault yields the enum's default value instead of
          // throwing, so construction still succeeds.
          _cameraId = _supportedCameras.FirstOrDefault();
            #endregion Check Supported Cameras

            Step1ResetCalibration = new CalibrationStepAutomatic(AutomaticAction.ApplyResults, Reset);

            _runner = new CalibrationRunner(OnCalibrationStepChanged,Step1ResetCalibration);
        }

        /// <summary>
        /// Validation must come first because it sets _cameraId. Without it, the default or
        /// previously requested camera would be reset instead of the one in the parameters.
        /// </summary>
        private void Reset(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            CheckParameter(calibrationParameters);
            _sensor.Instrument.ResetCameraCalibration(_cameraId);
        }

        private void CheckParameter(IEnumerable<ICalibrationParameter> calibrationParameters)
        {
            if (calibrationParameters == null)
            {
                throw new ArgumentNullException("calibrationParameters");
            }

            // Only the first CameraInformation parameter counts, and any later ones in the
            // sequence are ignored.
            CalibrationParameterCameraInformation calibrationParameterCameraInformation = calibrationParameters.OfType<CalibrationParameterCameraInformation>().FirstOrDefault();

            // A missing parameter and an unsupported camera are rejected alike. For example,
            // requesting Coaxial on an instrument that reports only Wideangle and Telephoto throws
            // here and leaves _cameraId unchanged.
            if (calibrationParameterCameraInformation == null || _supportedCameras.Contains(calibrationParameterCameraInformation.CameraInformation) == false)
            {
                throw new ArgumentNullException("CameraInformation");
            }

            _cameraId = calibrationParameterCameraInformation.CameraInformation;
        }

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
            throw new NotSupportedException("Calibration requirement type is not supported");
        }

        public override ICalibrationRequirement GetCalibrationRequirement(CalibrationRequirementType type, IEnumerable<ICalibrationParameter> parameters)
        {
            // Validation runs, and may change _cameraId, even though the lookup below always
            // throws NotSupportedException.
            CheckParameter(parameters);
            return GetCalibrationRequirement(type);
        }

        public override ICalibrationParameter CreateParameter(CalibrationParameterType type)
        {
            if (IsSupported(type) == false)
            {
                throw new ArgumentException("Parameter type is not supported.", "type");
            }

            if (type == CalibrationParameterTypeVision.CameraInformation)
            {
                // The first supported camera is the preselected value. First throws
                // InvalidOperationException when the list is empty.
                return new CalibrationParameterCameraInformation(_supportedCameras.First(), _supportedCameras);
            }

            if (type == CalibrationParameterType.IgnoreWarning)
            {
                return new CalibrationParameterIgnoreWarning(false);
            }

            throw new NotSupportedException("Calibration parameter type is not supported");
        }

        public override void RunCalibrationBlocking(IEnumerable<ICalibrationParameter> parameters)
        {
            _sensor.CheckConnected();

            // The finally block clears this back to None whether the run completes, is cancelled
            // or throws.
            _calibrationBase.ActiveCalibrationType = Type;

            try
            {
                CalibrationState state = _runner.RunSteps(parameters.ToArray());

                // A cancelled run is reported to the caller as an exception rather than as a
                // return value.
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
