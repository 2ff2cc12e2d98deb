/*
 * Exposes the instrument's Wi-Fi configuration through the generic Wi-Fi configuration API, using
 * the SallnicusInstrument given at construction for every query and change. Capability checks on
 * the instrument decide which parameter types are offered, which encryption types are listed and
 * which settings SetWifiSettings applies. CreateWifiParameter builds default parameters for the
 * offered types. GetWifiSettings reads the SSID, key and channel range from the instrument into a
 * WifiSettings object, and SetWifiSettings writes a channel and key back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Core.CoreCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.WifiConfiguration;
using Brimeto.Ssi.Driver.SXSeries;
using Brimeto.Ssi.Interfaces.WifiConfiguration;
using Brimeto.Types;

namespace Brimeto.Ssi.Driver.XNPCommon.Implementation
{
    internal class SsiWifiConfiguration : SsiWifiConfigurationBase
    {
        private readonly SallnicusInstrument _instrument;

        public SsiWifiConfiguration(SallnicusInstrument instrument)
        {
            this._instrument = instrument;
        }

        /// <summary>
        /// At most Channel and Encryption are offered, and CreateWifiParameter rejects any type not
        /// yielded here.
        /// </summary>
        public override IEnumerable<WifiParameterType> ListSupportedWifiParameterTypes()
        {
            if (this._instrument.Supports(CapabilityId.MainWifiApSetChannel))
                yield return WifiParameterType.Channel;

            if (this._instrument.Supports(CapabilityId.MainWlanSetApKey))
                yield return WifiParameterType.Encryption;
        }

        /// <summary>
        /// Maps the channel numbers of the instrument's current channel range to Channel values
        /// through ChannelHelper.Map; the Select is lazy, so the mapping happens when the caller
        /// enumerates.
        /// </summary>
        private IEnumerable<Channel> ListSupportedChannels()
        {
            // Channel range for current configured SsiSensor WiFi country setting
            var channelRange = this._instrument.GetWiFiChannelRange();

            var channels = new List<int>();
            channelRange.Channels.ToList().ForEach(x => channels.Add(x));

            return channels.Select(ChannelHelper.Map);
        }

        /// <summary>
        /// Each capability adds one entry, so the list holds zero to three types, in the order
        /// None, WEPKey, WPA2.
        /// </summary>
        private IEnumerable<EncryptionType> ListSupportedEncryptionTypes()
        {
            if (this._instrument.Supports(CapabilityId.MainWiFi))
                yield return EncryptionType.None; // No encryption

            if (this._instrument.Supports(CapabilityId.MainWifiAp))
                yield return EncryptionType.WEPKey;      // WPA/WEP Key

            if (this._instrument.Supports(CapabilityId.MainWifiApWpa2))
                yield return EncryptionType.WPA2;       // WAP2
        }

        /// <summary>
        /// The first matching capability decides: MainWifiAp is checked before MainWifiApWpa2, so
        /// an instrument with both reports WEPKey, and one with neither reports None.
        /// </summary>
        private EncryptionType GetEncryptionType()
        {
            // Get the encryption type of the instrument
            if (this._instrument.Supports(CapabilityId.MainWifiAp))
                return EncryptionType.WEPKey;

            if (this._instrument.Supports(CapabilityId.MainWifiApWpa2))
                return EncryptionType.WPA2;

            return EncryptionType.None;
        }

        public override IWifiParameter CreateWifiParameter(WifiParameterType parameterType)
        {
            if (!ListSupportedWifiParameterTypes().Contains(parameterType))
                throw new NotSupportedException("The given parameter type is not supported");

            if (parameterType == WifiParameterType.SSID)
                return new WifiParameterSSID(string.Empty);

            if (parameterType == WifiParameterType.Encryption)
            {
                var encryptionTypes = ListSupportedEncryptionTypes();
                // The first supported type is the default selection, and an empty list makes
                // FirstOrDefault give the enum's default value. The lazy list is enumerated again
                // by each consumer, which queries the instrument's capabilities again.
                return new WifiParameterEncryption(encryptionTypes, encryptionTypes.FirstOrDefault(), string.Empty, false);
            }
 
            // A new channel parameter starts at Channel.USER1 with no restrictions and offers the
            // channels of the current range.
            if (parameterType == WifiParameterType.Channel)
                return new WifiParameterChannel(this.ListSupportedChannels(), Channel.USER1, new List<ChannelRestriction>());

            throw new NotSupportedException("The given parameter type is not supported");
        }

        public override void SetWifiSettings(WifiSettings settings)
        {
            if (settings == null)
                throw new ArgumentNullException("settings");

            // Channel
            if (_instrument.Supports(CapabilityId.MainWifiApSetChannel))
            {
                // SingleOrDefault returns null when no channel parameter is present, which leaves
                // the channel unchanged, and throws InvalidOperationException when more than one
                // is present.
                var parameter = settings.Parameters.OfType<IWifiParameterChannel>().SingleOrDefault();
                if (parameter != null)
                {
                    _instrument.SetWiFiChannel(ChannelHelper.Map(parameter.Channel)); 
                }
            }

            // Encryption / Key 
            if (_instrument.Supports(CapabilityId.MainWlanSetApKey))
            {
                var parameter = settings.Parameters.OfType<IWifiParameterEncryption>().SingleOrDefault();

                if (parameter != null)
                {
                    // Only the key is sent to the instrument; the parameter's selected encryption
                    // type is not passed on.
                    _instrument.SetNetworkPassphrase(parameter.Key);
                }
            }
        }

        public override WifiSettings GetWifiSettings()
        {
            string ssid, key;
         
            // The current SSID and key come back as out values and fill the SSID and encryption
            // parameters below.
            _instrument.GetWiFiNetworkInfo(out ssid, out key); 

            // Initialise WiFi channel range and
            // current channel
            var channelRange = this._instrument.GetWiFiChannelRange();

            // Build Wifi Parameter Settings
            var settings = new WifiSettings
            {

                Parameters =
                {
                    new WifiParameterSSID(ssid),
                    new WifiParameterEncryption(this.ListSupportedEncryptionTypes(), this.GetEncryptionType(), key, false),
                }
            };

            // Build list of Supported Channels
            var channels = new List<int>();
            // The channel parameter is added after the initializer, so it comes last in
            // Parameters; its current value is the range's ServerChannel, mapped to a Channel.
            channelRange.Channels.ToList().ForEach(x => channels.Add(x));
            var mappedChannels = channels.Select(ChannelHelper.Map);

            // Add Supported channels and current channel
            settings.Parameters.Add(new WifiParameterChannel(mappedChannels, ChannelHelper.Map(channelRange.ServerChannel), new List<ChannelRestriction>()));
            
            return settings;
        }
    }
}
