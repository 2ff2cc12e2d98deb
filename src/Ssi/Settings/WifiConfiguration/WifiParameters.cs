using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.WifiConfiguration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.WifiConfiguration
{
    /// <summary>
    /// The network name (SSID) of the access point.
    /// </summary>
    public sealed class WifiParameterSSID : IWifiParameterSSID
    {
        private string _ssid;

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiParameterSSID"/> class.
        /// </summary>
        /// <param name="ssid">The network name.</param>
        public WifiParameterSSID(string ssid)
        {
            SSID = ssid;
        }

        /// <inheritdoc />
        public WifiParameterType Type
        {
            get { return WifiParameterType.SSID; }
        }

        /// <inheritdoc />
        public string SSID
        {
            get { return _ssid; }
            set { _ssid = value ?? string.Empty; }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return "SSID: " + SSID;
        }
    }

    /// <summary>
    /// The radio channel of the access point, with the channels it may use.
    /// </summary>
    public sealed class WifiParameterChannel : IWifiParameterChannel
    {
        private readonly List<Channel> _supportedChannels;

        private readonly List<ChannelRestriction> _restrictions;

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiParameterChannel"/> class.
        /// </summary>
        /// <param name="supportedChannels">The channels the access point may use.</param>
        /// <param name="channel">The current channel.</param>
        /// <param name="restrictions">The regulatory restrictions that apply to the channels.</param>
        public WifiParameterChannel(IEnumerable<Channel> supportedChannels, Channel channel, List<ChannelRestriction> restrictions)
        {
            if (supportedChannels == null)
            {
                throw new ArgumentNullException(nameof(supportedChannels));
            }
            _supportedChannels = supportedChannels.ToList();
            _restrictions = restrictions == null ? new List<ChannelRestriction>() : new List<ChannelRestriction>(restrictions);
            Channel = channel;
        }

        /// <inheritdoc />
        public WifiParameterType Type
        {
            get { return WifiParameterType.Channel; }
        }

        /// <inheritdoc />
        public IEnumerable<Channel> SupportedChannels
        {
            get { return _supportedChannels.AsReadOnly(); }
        }

        /// <inheritdoc />
        public IEnumerable<ChannelRestriction> Restrictions
        {
            get { return _restrictions.AsReadOnly(); }
        }

        /// <inheritdoc />
        public Channel Channel { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Channel: " + ChannelHelper.Map(Channel);
        }
    }

    /// <summary>
    /// The encryption of the network and its key.
    /// </summary>
    public sealed class WifiParameterEncryption : IWifiParameterEncryption
    {
        private readonly List<EncryptionType> _supportedEncryptionTypes;

        private string _key;

        /// <summary>
        /// Initializes a new instance of the <see cref="WifiParameterEncryption"/> class.
        /// </summary>
        /// <param name="supportedEncryptionTypes">The encryption types the sensor supports.</param>
        /// <param name="encryption">The current encryption type.</param>
        /// <param name="key">The key (passphrase).</param>
        /// <param name="isKeyHidden">Whether the key should be kept hidden from the user.</param>
        public WifiParameterEncryption(IEnumerable<EncryptionType> supportedEncryptionTypes, EncryptionType encryption, string key, bool isKeyHidden)
        {
            if (supportedEncryptionTypes == null)
            {
                throw new ArgumentNullException(nameof(supportedEncryptionTypes));
            }
            _supportedEncryptionTypes = supportedEncryptionTypes.ToList();
            Encryption = encryption;
            Key = key;
            IsKeyHidden = isKeyHidden;
        }

        /// <inheritdoc />
        public WifiParameterType Type
        {
            get { return WifiParameterType.Encryption; }
        }

        /// <inheritdoc />
        public IEnumerable<EncryptionType> SupportedEncryptionTypes
        {
            get { return _supportedEncryptionTypes.AsReadOnly(); }
        }

        /// <inheritdoc />
        public EncryptionType Encryption { get; set; }

        /// <inheritdoc />
        public string Key
        {
            get { return _key; }
            set { _key = value ?? string.Empty; }
        }

        /// <inheritdoc />
        public bool IsKeyHidden { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Encryption: " + Encryption;
        }
    }
}
