using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.Interfaces.Vision.Calibration
{
    /// <summary>
    /// The camera a calibration works on. Type <see cref="CalibrationParameterTypeVision.CameraInformation"/>.
    /// </summary>
    public interface ICalibrationParameterCameraInformation : ICalibrationParameter
    {
        /// <summary>
        /// The chosen camera; one of <see cref="SupportedCameras"/>.
        /// </summary>
        /// <exception cref="System.ArgumentException">(set) The camera is not supported.</exception>
        CameraInformation CameraInformation { get; set; }

        /// <summary>
        /// The cameras the calibration can work on.
        /// </summary>
        IEnumerable<CameraInformation> SupportedCameras { get; }
    }
}
