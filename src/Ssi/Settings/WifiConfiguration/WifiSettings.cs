using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.WifiConfiguration
{
    /// <summary>
    /// A set of Wi-Fi parameters, read from or written to the sensor.
    /// </summary>
    public class WifiSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WifiSettings"/> class with no parameters.
        /// </summary>
        public WifiSettings()
        {
            Parameters = new List<IWifiParameter>();
        }

        /// <summary>
        /// Gets the parameters; at most one of each kind is expected.
        /// </summary>
        public IList<IWifiParameter> Parameters { get; }
    }
}
