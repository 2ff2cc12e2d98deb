using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Calibration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Calibration
{
    /// <summary>
    /// Base of an <see cref="ISsiCalibration"/> implementation: answers every query from the
    /// driver's <see cref="Calibrations"/> and keeps <see cref="ActiveCalibrationType"/>, which
    /// the calibrations set while they run. One calibration runs at a time.
    /// </summary>
    public abstract class SsiCalibrationBase : ISsiCalibration
    {
        private readonly object _sync = new object();
        private CalibrationType _activeCalibrationType = CalibrationType.None;

        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Calibration; }
        }

        /// <summary>
        /// The calibrations the sensor offers (null entries are skipped).
        /// </summary>
        protected abstract IEnumerable<CalibrationContainer> Calibrations { get; }

        /// <summary>
        /// The calibration that is running, or <see cref="CalibrationType.None"/>. A calibration
        /// sets its type when its run starts and None when it ends.
        /// </summary>
        /// <exception cref="SensorBusyException">(set) A calibration is marked running while
        /// another one (or the same) is still running.</exception>
        public CalibrationType ActiveCalibrationType
        {
            get
            {
                lock (_sync)
                {
                    return _activeCalibrationType;
                }
            }
            protected internal set
            {
                lock (_sync)
                {
                    if (value != CalibrationType.None && _activeCalibrationType != CalibrationType.None)
                    {
                        throw new SensorBusyException(string.Format("The calibration {0} is running.", _activeCalibrationType));
                    }
                    _activeCalibrationType = value;
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<CalibrationType> ListSupportedCalibrationTypes()
        {
            return Calibrations.Where(calibration => calibration != null).Select(calibration => calibration.Type).ToList();
        }

        /// <inheritdoc />
        public bool IsSupported(CalibrationType calibrationType)
        {
            return calibrationType != CalibrationType.None && GetCalibration(calibrationType) != null;
        }

        /// <inheritdoc />
        public ICalibration GetCalibration(CalibrationType calibrationType)
        {
            if (calibrationType == CalibrationType.None)
            {
                return null;
            }
            return Calibrations.FirstOrDefault(calibration => calibration != null && calibration.Type == calibrationType);
        }
    }
}
