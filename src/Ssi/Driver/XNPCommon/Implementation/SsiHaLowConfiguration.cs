/*
 * Adapts the SSI HaLow configuration interface to the instrument. Capability checks decide which
 * parameter types are offered, a factory builds parameter objects with their allowed values, and
 * the settings methods read from or write to the instrument. ListSupportedHaLowParameterTypes
 * gates CreateHaLowParameter, while GetHaLowSettings calls the internal factory directly and
 * overwrites each default with values from one GetHaLowNetworkInfo call. SetHaLowSettings applies
 * only the parameter kinds whose capability the instrument reports. Two mapping pairs translate
 * regulatory domains in both directions and authentication modes into encryption types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Core;
using CoreCommon = Brimeto.Core.CoreCommon;
using WirelessNetworking = Brimeto.Core.WirelessNetworking;
using Brimeto.Ssi.DriverCommon.Interfaces.HaLowConfiguration;
using Brimeto.Ssi.Interfaces.HaLowConfiguration;
using SsiHaLowRegulatoryDomain = Brimeto.Ssi.Interfaces.HaLowConfiguration.HaLowRegulatoryDomain;

namespace Brimeto.Ssi.Driver.XNPCommon.Implementation
{
    internal class SsiHaLowConfiguration : SsiHaLowConfigurationBase
    {
        #region Constructor

        /// <summary>
        /// The instrument is queried for capabilities on every call and is the target of all HaLow
        /// reads and writes made here.
        /// </summary>
        private readonly SallnicusInstrument _instrument;

        public SsiHaLowConfiguration(SallnicusInstrument instrument)
        {
            _instrument = instrument;
        }

        #endregion

        #region ISsiHaLowConfiguration

        /// <inheritdoc />
        public override IEnumerable<HaLowParameterType> ListSupportedHaLowParameterTypes()
        {
            // With both capabilities reported, the sequence is Channel, TxPower, RegulatoryDomain,
            // Encryption; with only the AP key capability, it is Encryption alone. SSID is never
            // yielded. Because this is an iterator, the capability checks run again on each
            // enumeration.
            if (_instrument.Supports(CoreCommon.CapabilityId.MainHalowAp))
            {
                yield return HaLowParameterType.Channel;
                yield return HaLowParameterType.TxPower;
                yield return HaLowParameterType.RegulatoryDomain;
            }

            if (_instrument.Supports(CoreCommon.CapabilityId.MainWlanSetApKey))
            {
                yield return HaLowParameterType.Encryption;
            }
        }

        /// <summary>
        /// Builds a parameter object holding the choices the instrument allows, without checking
        /// the supported list, so both CreateHaLowParameter and GetHaLowSettings can share it. A
        /// Channel request queries the instrument's channel range each time, and any type other
        /// than the five handled here throws NotSupportedException.
        /// </summary>
        internal IHaLowParameter CreateHaLowParameterInternal(HaLowParameterType parameterType)
        {

            if (parameterType == HaLowParameterType.SSID)
            {
                return new HaLowParameterSSID(string.Empty);
            }

            if (parameterType == HaLowParameterType.Encryption)
            {
                var encryptionTypes = new List<EncryptionType>();

                if (_instrument.Supports(CoreCommon.CapabilityId.MainHalowAp))
                {
                    encryptionTypes.Add(EncryptionType.WPA3);
                }
                
                // The first listed type becomes the initial selection and the key starts empty.
                // Without the AP capability the list is empty, and FirstOrDefault gives the enum's
                // default value.
                return new HaLowParameterEncryption(encryptionTypes, encryptionTypes.FirstOrDefault(), string.Empty);
            }

            if (parameterType == HaLowParameterType.Channel)
            {
                var supportedChannels = _instrument.GetHaLowChannelRange();

                var supportedChannelsList = new List<uint>();
                // Each raw channel number is cast to uint, then passed through ChannelHelper.Map
                // to build the allowed channel set.
                supportedChannels.Channels.ToList().ForEach(x => supportedChannelsList.Add((uint)x));

                // The second argument is only the initial channel value; GetHaLowSettings replaces
                // it with the instrument's current channel.
                return new HaLowParameterChannel(supportedChannelsList.Select(ChannelHelper.Map), (Channel)101);                
            }


            if (parameterType == HaLowParameterType.TxPower)
            {
                return new HaLowParameterTxPower();
            }

            if (parameterType == HaLowParameterType.RegulatoryDomain)
            {
                var regulatoryDomains = new List<SsiHaLowRegulatoryDomain>();

                // All six domains are offered only with the AP capability; otherwise the parameter
                // carries an empty list.
                if (_instrument.Supports(CoreCommon.CapabilityId.MainHalowAp))
                {
                    regulatoryDomains.Add(SsiHaLowRegulatoryDomain.WorldWide);
                    regulatoryDomains.Add(SsiHaLowRegulatoryDomain.Fcc);
                    regulatoryDomains.Add(SsiHaLowRegulatoryDomain.Eu);
                    regulatoryDomains.Add(SsiHaLowRegulatoryDomain.Japan);
                    regulatoryDomains.Add(SsiHaLowRegulatoryDomain.NewZealand);
                    regulatoryDomains.Add(SsiHaLowRegulatoryDomain.Australia);
                }

                return new HaLowParameterRegulatoryDomain(regulatoryDomains);
            }


            throw new NotSupportedException("The given parameter type is not supported");
        }

        /// <inheritdoc />
        public override IHaLowParameter CreateHaLowParameter(HaLowParameterType parameterType)
        {
            // SSID is never listed as supported, so requesting it here throws even though the
            // internal factory can build one. The list is re-enumerated on each call, so the
            // capability queries run again.
            var supportedTypes = ListSupportedHaLowParameterTypes();
            if (!supportedTypes.Contains(parameterType))
            {
                throw new NotSupportedException("The given parameter type is not supported");
            }
            return CreateHaLowParameterInternal(parameterType);
        }

        /// <inheritdoc />
        public override void SetHaLowSettings(HaLowSettings settings)
        {
            // Null settings fail before any instrument call. A settings object holding more than
            // one parameter of a kind makes SingleOrDefault throw InvalidOperationException, and
            // that can happen after earlier writes in this method have already reached the
            // instrument.
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            if (_instrument.Supports(CoreCommon.CapabilityId.MainHalowAp))
            {
                var channel = settings.Parameters.OfType<IHaLowParameterChannel>().SingleOrDefault();
                var region = settings.Parameters.OfType<IHaLowParameterRegulatoryDomain>().SingleOrDefault();
                if (region != null)
                {
                    // Channel and region change together: the channel parameter's, else the
                    // current one.
                    var ch = channel != null ? ChannelHelper.Map(channel.Channel) : _instrument.GetHaLowChannel();
                    _instrument.SetHaLowChannelAndRegion(ch, MapRegulatoryDomain(region.Domain));
                }
                else if (channel != null)
                {
                    // Without a region parameter, only the channel is written and the region stays
                    // as it is.
                    var ch = ChannelHelper.Map(channel.Channel);
                    _instrument.SetHaLowChannel(ch);
                }

                var txPower = settings.Parameters.OfType<IHaLowParameterTxPower>().SingleOrDefault();
                if (txPower != null)
                {
                    // The SSID parameter is never written here, even when present in the settings.
                    _instrument.SetHaLowTxPower(txPower.TxPower);
                }
            }

            if (_instrument.Supports(CoreCommon.CapabilityId.MainWlanSetApKey))
            {
                
                // The key is sent as the passphrase whatever Encryption value the parameter holds;
                // the encryption type itself is not written to the instrument.
                var encryption = settings.Parameters.OfType<IHaLowParameterEncryption>().SingleOrDefault();
                if (encryption != null)
                {
                    _instrument.SetNetworkPassphrase(encryption.Key);
                }

            }
        }

        #endregion

        /// <summary>
        /// Maps the six SSI domains one to one onto the networking enum for writing; any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        private WirelessNetworking.RegulatoryDomain MapRegulatoryDomain(SsiHaLowRegulatoryDomain regDomain)
        {
            switch (regDomain)
            {
                case SsiHaLowRegulatoryDomain.WorldWide:
                    return WirelessNetworking.RegulatoryDomain.WorldWide;
                case SsiHaLowRegulatoryDomain.Fcc:
                    return WirelessNetworking.RegulatoryDomain.Fcc;
                case SsiHaLowRegulatoryDomain.Eu:
                    return WirelessNetworking.RegulatoryDomain.Eu;
                case SsiHaLowRegulatoryDomain.Japan:
                    return WirelessNetworking.RegulatoryDomain.Japan;
                case SsiHaLowRegulatoryDomain.NewZealand:
                    return WirelessNetworking.RegulatoryDomain.NewZealand;
                case SsiHaLowRegulatoryDomain.Australia:
                    return WirelessNetworking.RegulatoryDomain.Australia;
                default:
                    throw new ArgumentOutOfRangeException(nameof(regDomain));
            }
        }

        /// <summary>
        /// Inverse of the overload above, used when reading back the instrument's domain. An
        /// unmapped value throws in the same way, which makes GetHaLowSettings fail.
        /// </summary>
        private SsiHaLowRegulatoryDomain MapRegulatoryDomain(WirelessNetworking.RegulatoryDomain regDomain)
        {
            switch (regDomain)
            {
                case WirelessNetworking.RegulatoryDomain.WorldWide:
                    return SsiHaLowRegulatoryDomain.WorldWide;
                case WirelessNetworking.RegulatoryDomain.Fcc:
                    return SsiHaLowRegulatoryDomain.Fcc;
                case WirelessNetworking.RegulatoryDomain.Eu:
                    return SsiHaLowRegulatoryDomain.Eu;
                case WirelessNetworking.RegulatoryDomain.Japan:
                    return SsiHaLowRegulatoryDomain.Japan;
                case WirelessNetworking.RegulatoryDomain.NewZealand:
                    return SsiHaLowRegulatoryDomain.NewZealand;
                case WirelessNetworking.RegulatoryDomain.Australia:
                    return SsiHaLowRegulatoryDomain.Australia;
                default:
                    throw new ArgumentOutOfRangeException(nameof(regDomain));
            }
        }

        /// <summary>
        /// Invalid and Open both read as Disabled, and OpenWpa3 and Wpa3 both read as WPA3, so the
        /// result cannot be turned back into a single authentication mode.
        /// </summary>
        private EncryptionType MapAuthenticationMode(WirelessNetworking.HalowAuthenticationMode authenticationMode)
        {
            switch (authenticationMode)
            {
                case WirelessNetworking.HalowAuthenticationMode.Invalid:
                    return EncryptionType.Disabled;
                case WirelessNetworking.HalowAuthenticationMode.Open:
                    return EncryptionType.Disabled;
                case WirelessNetworking.HalowAuthenticationMode.OpenWpa3:
                    return EncryptionType.WPA3;
                case WirelessNetworking.HalowAuthenticationMode.Wpa2:
                    return EncryptionType.WPA2;
                case WirelessNetworking.HalowAuthenticationMode.Wpa3:
                    return EncryptionType.WPA3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(authenticationMode), authenticationMode, null);
            }
        }

        public override HaLowSettings GetHaLowSettings()
        {

            var haLowSettings = new HaLowSettings();

            string ssid;
            uint channel, txPower;
            WirelessNetworking.RegulatoryDomain domain;
            WirelessNetworking.HalowAuthenticationMode authMode;

            // One instrument query supplies all five reported values; a key is not among them.
            _instrument.GetHaLowNetworkInfo(out ssid, out channel, out txPower, out domain, out authMode);

            haLowSettings.Parameters.Add(new HaLowParameterSSID(ssid));

            // Entries are added in the order SSID, encryption, channel, tx power, domain. Each
            // object comes from the internal factory, so its allowed-values list follows the
            // instrument's capabilities, but the entry is added whatever those capabilities are.
            var enc = (CreateHaLowParameterInternal(HaLowParameterType.Encryption) as HaLowParameterEncryption);
            if (enc != null)
            {
                enc.Encryption = MapAuthenticationMode(authMode);
                // The key is reported as empty. If these settings are passed back to
                // SetHaLowSettings and the AP key capability is present, an empty passphrase is
                // sent.
                enc.Key = "";

                haLowSettings.Parameters.Add(enc);
            }

            var ch = (CreateHaLowParameterInternal(HaLowParameterType.Channel) as HaLowParameterChannel);
            if (ch != null)
            {
                ch.Channel = ChannelHelper.Map(channel);
                haLowSettings.Parameters.Add(ch);
            }

            var tp = (CreateHaLowParameterInternal(HaLowParameterType.TxPower) as HaLowParameterTxPower);
            if (tp != null)
            {
                tp.TxPower = txPower;
                haLowSettings.Parameters.Add(tp);
            }

            var dom = (CreateHaLowParameterInternal(HaLowParameterType.RegulatoryDomain) as HaLowParameterRegulatoryDomain);
            if (dom != null)
            {
                // A domain outside the six mapped ones throws here and aborts the whole read.
                dom.Domain = MapRegulatoryDomain(domain);
                haLowSettings.Parameters.Add(dom);
            }

            return haLowSettings;
        }
    }
}
