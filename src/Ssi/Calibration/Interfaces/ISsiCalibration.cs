using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// The calibrations a sensor offers. One calibration runs at a time.
    /// </summary>
    public interface ISsiCalibration : ISsiInterface
    {
        /// <summary>
        /// The calibration that is running, or <see cref="CalibrationType.None"/>.
        /// </summary>
        CalibrationType ActiveCalibrationType { get; }

        /// <summary>
        /// Lists the calibrations the sensor offers.
        /// </summary>
        IEnumerable<CalibrationType> ListSupportedCalibrationTypes();

        /// <summary>
        /// Tells whether the sensor offers the given calibration.
        /// </summary>
        bool IsSupported(CalibrationType calibrationType);

        /// <summary>
        /// Gets the given calibration, or null when the sensor does not offer it.
        /// </summary>
        ICalibration GetCalibration(CalibrationType calibrationType);
    }
}
