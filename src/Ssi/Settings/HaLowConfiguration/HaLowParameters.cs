using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.HaLowConfiguration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.HaLowConfiguration
{
    /// <summary>
    /// The network name (SSID) of the HaLow access point.
    /// </summary>
    public sealed class HaLowParameterSSID : IHaLowParameterSSID
    {
        private string _ssid;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaLowParameterSSID"/> class.
        /// </summary>
        /// <param name="ssid">The network name.</param>
        public HaLowParameterSSID(string ssid)
        {
            SSID = ssid;
        }

        /// <inheritdoc />
        public HaLowParameterType Type
        {
            get { return HaLowParameterType.SSID; }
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
    /// The radio channel of the HaLow access point, with the channels it may use.
    /// </summary>
    public sealed class HaLowParameterChannel : IHaLowParameterChannel
    {
        private readonly List<Channel> _supportedChannels;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaLowParameterChannel"/> class.
        /// </summary>
        /// <param name="supportedChannels">The channels the access point may use.</param>
        /// <param name="channel">The current channel.</param>
        public HaLowParameterChannel(IEnumerable<Channel> supportedChannels, Channel channel)
        {
            if (supportedChannels == null)
            {
                throw new ArgumentNullException(nameof(supportedChannels));
            }
            _supportedChannels = supportedChannels.ToList();
            Channel = channel;
        }

        /// <inheritdoc />
        public HaLowParameterType Type
        {
            get { return HaLowParameterType.Channel; }
        }

        /// <inheritdoc />
        public IEnumerable<Channel> SupportedChannels
        {
            get { return _supportedChannels.AsReadOnly(); }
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
    /// The transmit power of the HaLow access point.
    /// </summary>
    public sealed class HaLowParameterTxPower : IHaLowParameterTxPower
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HaLowParameterTxPower"/> class with a
        /// transmit power of 0.
        /// </summary>
        public HaLowParameterTxPower()
        {
        }

        /// <inheritdoc />
        public HaLowParameterType Type
        {
            get { return HaLowParameterType.TxPower; }
        }

        /// <inheritdoc />
        public uint TxPower { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Transmit power: " + TxPower;
        }
    }

    /// <summary>
    /// The regulatory domain of the HaLow radio.
    /// </summary>
    public sealed class HaLowParameterRegulatoryDomain : IHaLowParameterRegulatoryDomain
    {
        private readonly List<HaLowRegulatoryDomain> _supportedDomains;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaLowParameterRegulatoryDomain"/> class;
        /// the domain starts as the first supported one (or <see cref="HaLowRegulatoryDomain.WorldWide"/>).
        /// </summary>
        /// <param name="supportedDomains">The regulatory domains the sensor supports.</param>
        public HaLowParameterRegulatoryDomain(IEnumerable<HaLowRegulatoryDomain> supportedDomains)
        {
            if (supportedDomains == null)
            {
                throw new ArgumentNullException(nameof(supportedDomains));
            }
            _supportedDomains = supportedDomains.ToList();
            Domain = _supportedDomains.FirstOrDefault();
        }

        /// <inheritdoc />
        public HaLowParameterType Type
        {
            get { return HaLowParameterType.RegulatoryDomain; }
        }

        /// <inheritdoc />
        public IEnumerable<HaLowRegulatoryDomain> SupportedDomains
        {
            get { return _supportedDomains.AsReadOnly(); }
        }

        /// <inheritdoc />
        public HaLowRegulatoryDomain Domain { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Regulatory domain: " + Domain;
        }
    }

    /// <summary>
    /// The encryption of the HaLow network and its key.
    /// </summary>
    public sealed class HaLowParameterEncryption : IHaLowParameterEncryption
    {
        private readonly List<EncryptionType> _supportedEncryptionTypes;

        private string _key;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaLowParameterEncryption"/> class.
        /// </summary>
        /// <param name="supportedEncryptionTypes">The encryption types the sensor supports.</param>
        /// <param name="encryption">The current encryption type.</param>
        /// <param name="key">The key (passphrase).</param>
        public HaLowParameterEncryption(IEnumerable<EncryptionType> supportedEncryptionTypes, EncryptionType encryption, string key)
        {
            if (supportedEncryptionTypes == null)
            {
                throw new ArgumentNullException(nameof(supportedEncryptionTypes));
            }
            _supportedEncryptionTypes = supportedEncryptionTypes.ToList();
            Encryption = encryption;
            Key = key;
        }

        /// <inheritdoc />
        public HaLowParameterType Type
        {
            get { return HaLowParameterType.Encryption; }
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
        public override string ToString()
        {
            return "Encryption: " + Encryption;
        }
    }
}
