using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.WifiConfiguration
{
    /// <summary>
    /// Reads and changes the settings of the sensor's Wi-Fi access point.
    /// </summary>
    public interface ISsiWifiConfiguration : ISsiInterface
    {
        /// <summary>
        /// Lists the kinds of parameter that can be changed on this sensor.
        /// </summary>
        IEnumerable<WifiParameterType> ListSupportedWifiParameterTypes();

        /// <summary>
        /// Creates a parameter of the given kind with the sensor's choices and default values.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The kind is not supported.</exception>
        IWifiParameter CreateWifiParameter(WifiParameterType parameterType);

        /// <summary>
        /// Reads the Wi-Fi settings from the sensor.
        /// </summary>
        WifiSettings GetWifiSettings();

        /// <summary>
        /// Writes the supported parameters of the given settings to the sensor.
        /// </summary>
        void SetWifiSettings(WifiSettings settings);
    }
}
