namespace Brimeto.Ssi.Interfaces.WifiConfiguration
{
    /// <summary>
    /// Kind of a Wi-Fi parameter.
    /// </summary>
    public enum WifiParameterType
    {
        /// <summary>The network name; see <see cref="IWifiParameterSSID"/>.</summary>
        SSID = 0,

        /// <summary>The radio channel; see <see cref="IWifiParameterChannel"/>.</summary>
        Channel = 1,

        /// <summary>The encryption and its key; see <see cref="IWifiParameterEncryption"/>.</summary>
        Encryption = 2,
    }

    /// <summary>
    /// A regulatory restriction on the use of the radio channels.
    /// </summary>
    public enum ChannelRestriction
    {
        /// <summary>The channels may only be used indoors.</summary>
        IndoorOnly = 0,

        /// <summary>The access point must detect radar and leave the channel (DFS).</summary>
        RadarDetection = 1,

        /// <summary>The access point may not start transmitting on its own (passive scan only).</summary>
        NoInitiatingRadiation = 2,
    }
}
