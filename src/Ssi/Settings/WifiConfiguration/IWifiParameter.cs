using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.WifiConfiguration
{
    /// <summary>
    /// One parameter of the sensor's Wi-Fi settings.
    /// </summary>
    public interface IWifiParameter
    {
        /// <summary>
        /// Gets the kind of the parameter.
        /// </summary>
        WifiParameterType Type { get; }
    }

    /// <summary>
    /// The network name (SSID).
    /// </summary>
    public interface IWifiParameterSSID : IWifiParameter
    {
        /// <summary>
        /// Gets or sets the network name.
        /// </summary>
        string SSID { get; set; }
    }

    /// <summary>
    /// The radio channel of the access point.
    /// </summary>
    public interface IWifiParameterChannel : IWifiParameter
    {
        /// <summary>
        /// Gets the channels the access point may use.
        /// </summary>
        IEnumerable<Channel> SupportedChannels { get; }

        /// <summary>
        /// Gets the regulatory restrictions that apply to the channels.
        /// </summary>
        IEnumerable<ChannelRestriction> Restrictions { get; }

        /// <summary>
        /// Gets or sets the channel.
        /// </summary>
        Channel Channel { get; set; }
    }

    /// <summary>
    /// The encryption of the network and its key.
    /// </summary>
    public interface IWifiParameterEncryption : IWifiParameter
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

        /// <summary>
        /// Gets whether the key should be kept hidden from the user.
        /// </summary>
        bool IsKeyHidden { get; }
    }
}
