using System;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon.Interfaces;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Base of every sensor driver. Its constructor is the licence check: the licence the
    /// application hands in must license the driver's LicenseName (from its
    /// CreateDriverInformation), otherwise FeatureNotLicensedException is thrown and no driver
    /// exists. A driver creates sensors with CreateSensor.
    /// </summary>
    public abstract class DriverBase
    {
        /// <summary>
        /// Metadata, created on first use by CreateDriverInformation; kept lazily so that no member
        /// depends on the constructor having stored it.
        /// </summary>
        private IDriverInformation _driverInformation;

        /// <exception cref="FeatureNotLicensedException">No licence was given, or the licence doesn't license any feature supported by this driver.</exception>
        protected DriverBase(IApplicationLicense license)
        {
            string licenseName = LicenseName;
            if (license == null)
            {
                throw new FeatureNotLicensedException("No licence was given; feature '" + licenseName + "' is not licensed.", licenseName);
            }

            if (string.IsNullOrEmpty(licenseName))
            {
                throw new FeatureNotLicensedException("The driver names no licence feature.", licenseName);
            }

            bool licensed;
            try
            {
                licensed = license.IsFeatureLicensed(licenseName);
            }
            catch (Exception ex)
            {
                throw new FeatureNotLicensedException("The licence could not be checked for feature '" + licenseName + "'.", ex);
            }

            if (!licensed)
            {
                throw new FeatureNotLicensedException("License doesn't license any feature supported by this driver ('" + licenseName + "').", licenseName);
            }
        }

        /// <summary>
        /// Identity of the driver, from its metadata.
        /// </summary>
        public IDriverInformation DriverInformation
        {
            get
            {
                IDriverInformation information = _driverInformation;
                if (information == null)
                {
                    information = CreateDriverInformation();
                    if (information == null)
                    {
                        throw new SsiException("The driver has no driver information.");
                    }
                    _driverInformation = information;
                }
                return information;
            }
        }

        /// <summary>
        /// The licence feature this driver is sold under (also the name of its logger).
        /// </summary>
        public string LicenseName
        {
            get { return DriverInformation.LicenseName; }
        }

        /// <summary>
        /// Creates a new, disconnected sensor of this driver.
        /// </summary>
        public ISensor CreateSensor()
        {
            ISensor sensor = CreateSensorInternal();
            if (sensor == null)
            {
                throw new SsiException("The driver did not create a sensor.");
            }
            return sensor;
        }

        /// <summary>
        /// Metadata of the driver.
        /// </summary>
        protected abstract IDriverInformation CreateDriverInformation();

        protected abstract ISensor CreateSensorInternal();
    }
}
