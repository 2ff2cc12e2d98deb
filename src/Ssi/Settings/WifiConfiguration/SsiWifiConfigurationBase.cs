/*
 * Gives drivers a base for the Wi-Fi access point settings: it fixes the reported interface type,
 * and the derived driver lists the supported parameter kinds, creates parameters with its
 * defaults, and reads and writes the settings.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.WifiConfiguration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.WifiConfiguration
{
    /// <summary>
    /// Base of an <see cref="ISsiWifiConfiguration"/> implementation.
    /// </summary>
    public abstract class SsiWifiConfigurationBase : ISsiWifiConfiguration
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Virtual, so a derived driver may report another interface type.
            get { return InterfaceTypeCommon.WifiConfiguration; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<WifiParameterType> ListSupportedWifiParameterTypes();

        /// <inheritdoc />
        public abstract IWifiParameter CreateWifiParameter(WifiParameterType parameterType);

        /// <inheritdoc />
        public abstract WifiSettings GetWifiSettings();

        /// <inheritdoc />
        public abstract void SetWifiSettings(WifiSettings settings);
    }
}
