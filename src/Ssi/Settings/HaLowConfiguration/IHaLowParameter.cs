using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.HaLowConfiguration
{
    /// <summary>
    /// One parameter of the sensor's HaLow (long-range Wi-Fi) settings.
    /// </summary>
    public interface IHaLowParameter
    {
        /// <summary>
        /// Gets the kind of the parameter.
        /// </summary>
        HaLowParameterType Type { get; }
    }

    /// <summary>
    /// The network name (SSID).
    /// </summary>
    public interface IHaLowParameterSSID : IHaLowParameter
    {
        /// <summary>
        /// Gets or sets the network name.
        /// </summary>
        string SSID { get; set; }
    }

    /// <summary>
    /// The radio channel of the access point.
    /// </summary>
    public interface IHaLowParameterChannel : IHaLowParameter
    {
        /// <summary>
        /// Gets the channels the access point may use.
        /// </summary>
        IEnumerable<Channel> SupportedChannels { get; }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        Channel Channel { get; set; }
    }

    /// <summary>
    /// The transmit power of the access point.
    /// </summary>
    public interface IHaLowParameterTxPower : IHaLowParameter
    {
        /// <summary>
        /// Gets or sets the transmit power, in the unit the sensor reports.
        /// </summary>
        uint TxPower { get; set; }
    }

    /// <summary>
    /// The regulatory domain whose rules the radio follows.
    /// </summary>
    public interface IHaLowParameterRegulatoryDomain : IHaLowParameter
    {
        /// <summary>
        /// Gets the regulatory domains the sensor supports.
        /// </summary>
        IEnumerable<HaLowRegulatoryDomain> SupportedDomains { get; }

        /// <summary>
        /// Gets or sets the regulatory domain.
        /// </summary>
        HaLowRegulatoryDomain Domain { get; set; }
    }

    /// <summary>
    /// The encryption of the network and its key.
    /// </summary>
    public interface IHaLowParameterEncryption : IHaLowParameter
    {
        /// <summary>
        /// Gets the encryption types the sensor supports.
        /// </summary>
        IEnumerable<EncryptionType> SupportedEncryptionTypes { get; }

        /// <summary>
        /// Gets or sets the encryption type.
        /// </summary>
        EncryptionType Encryption { get; set; }

        /// <summary>
        /// Gets or sets the key (passphrase).
        /// </summary>
        string Key { get; set; }
    }
}
