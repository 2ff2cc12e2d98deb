using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Calibration
{
    /// <summary>
    /// Value implementation of <see cref="ICalibrationParameterCameraInformation"/>: the chosen
    /// camera is checked against the list of supported cameras.
    /// </summary>
    public class CalibrationParameterCameraInformation : ICalibrationParameterCameraInformation
    {
        private readonly ReadOnlyCollection<CameraInformation> _supportedCameras;
        private CameraInformation _cameraInformation;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="cameraInformation">The camera chosen at first; one of the supported cameras.</param>
        /// <param name="supportedCameras">The cameras the calibration can work on (copied).</param>
        /// <exception cref="ArgumentException">The camera is not in the supported list.</exception>
        public CalibrationParameterCameraInformation(CameraInformation cameraInformation, IEnumerable<CameraInformation> supportedCameras)
        {
            if (supportedCameras == null)
            {
                throw new ArgumentNullException(nameof(supportedCameras));
            }
            _supportedCameras = new ReadOnlyCollection<CameraInformation>(supportedCameras.Distinct().ToList());
            CameraInformation = cameraInformation;
        }

        /// <inheritdoc />
        public CalibrationParameterType ParameterType
        {
            get { return CalibrationParameterTypeVision.CameraInformation; }
        }

        /// <inheritdoc />
        public CameraInformation CameraInformation
        {
            get { return _cameraInformation; }
            set
            {
                if (!_supportedCameras.Contains(value))
                {
                    throw new ArgumentException(string.Format("The camera {0} is not supported by this calibration.", value), nameof(value));
                }
                _cameraInformation = value;
            }
        }

        /// <inheritdoc />
        public IEnumerable<CameraInformation> SupportedCameras
        {
            get { return _supportedCameras; }
        }
    }
}
