namespace Brimeto.Ssi.Interfaces.StartupConfiguration
{
    /// <summary>
    /// The radio link the sensor brings up when it starts.
    /// </summary>
    public enum StartupMode
    {
        /// <summary>No Wi-Fi link; the sensor starts its other (long-range) radio.</summary>
        None = 0,

        /// <summary>The sensor starts its Wi-Fi access point.</summary>
        WiFi = 1,
    }
}
