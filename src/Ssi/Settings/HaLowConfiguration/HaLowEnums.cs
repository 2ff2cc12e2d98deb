namespace Brimeto.Ssi.Interfaces.HaLowConfiguration
{
    /// <summary>
    /// Kind of a HaLow parameter.
    /// </summary>
    public enum HaLowParameterType
    {
        /// <summary>The network name; see <see cref="IHaLowParameterSSID"/>.</summary>
        SSID = 0,

        /// <summary>The radio channel; see <see cref="IHaLowParameterChannel"/>.</summary>
        Channel = 1,

        /// <summary>The transmit power; see <see cref="IHaLowParameterTxPower"/>.</summary>
        TxPower = 2,

        /// <summary>The regulatory domain; see <see cref="IHaLowParameterRegulatoryDomain"/>.</summary>
        RegulatoryDomain = 3,

        /// <summary>The encryption and its key; see <see cref="IHaLowParameterEncryption"/>.</summary>
        Encryption = 4,
    }

    /// <summary>
    /// Regulatory domain whose rules the HaLow radio follows.
    /// </summary>
    public enum HaLowRegulatoryDomain
    {
        /// <summary>Rules that are valid world-wide.</summary>
        WorldWide = 0,

        /// <summary>United States (FCC).</summary>
        Fcc = 1,

        /// <summary>European Union.</summary>
        Eu = 2,

        /// <summary>Japan.</summary>
        Japan = 3,

        /// <summary>New Zealand.</summary>
        NewZealand = 4,

        /// <summary>Australia.</summary>
        Australia = 5,
    }
}
