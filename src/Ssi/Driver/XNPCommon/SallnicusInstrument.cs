/*
 * Wraps one instrument connection and passes identity, diagnostic, power and wireless-network
 * calls straight through to it. The constructor subscribes to the connection's battery event: each
 * update is cached in LastBatteryStatus, then raised again to this class's own subscribers.
 * Dispose removes that subscription. Wi-Fi channel changes first read the current channel range so
 * that its frequency and channel list are kept. Long-range network settings are read in one call,
 * and the regulatory domain text is mapped to an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Core.Battery;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.CoreCommon;
using Brimeto.Core.WirelessNetworking;
using Brimeto.Driver.Common.Intf;
using Brimeto.Types;

namespace Brimeto.Ssi.Driver.XNPCommon
{
    internal abstract class SallnicusInstrument : IDisposable
    {
        protected readonly Connection Connection;

        /// <summary>
        /// The connection is stored and subscribed to before any other member can run, so no
        /// battery update arriving after construction is missed.
        /// </summary>
        protected SallnicusInstrument(Connection connection)
        {
            Connection = connection;
            Connection.BatteryUpdated += ConnectionOnBatteryUpdated;
        }
        private void ConnectionOnBatteryUpdated(object sender, BatteryStatusUpdateEventArgs eventArgs)
        {
            // The status is cached before subscribers are told, so a handler that reads
            // LastBatteryStatus sees the new value.
            LastBatteryStatus = eventArgs.Status;
            BatteryUpdated?.Invoke(sender, eventArgs);
        }

        /// <summary>
        /// Holds its default value until the connection raises its first battery update.
        /// </summary>
        public BatteryStatus LastBatteryStatus;

        public event EventHandler<BatteryStatusUpdateEventArgs> BatteryUpdated;

        protected internal bool Supports(CapabilityId capability)
        {
            return Connection.Supports(capability);
        }

        public string GetFirmware()
        {
            return Connection.SensorDataFirmware;
        }

        public string GetInstrumentName()
        {
            return Connection.SensorDataName;
        }

        public string GetModel()
        {
            return Connection.SensorDataModel;
        }

        public string GetSerialNumber()
        {
            return Connection.SensorDataSerial;
        }

        public CapabilityV2[] GetBrokenCapabilities()
        {
            return Connection.BrokenCapabilities;
        }

        public List<string> GetRootCause()
        {
            // Copies the causes into a new list, so a caller that changes the list does not change
            // the connection's collection.
            return Connection.RootCauses.Select(cause => cause).ToList();
        }

        public void UpdatePower()
        {
            Connection.UpdatePower();
        }

        #region ncwifi start service registers
        public void GetWiFiNetworkInfo(out string ssid, out string key)
        {
            var networkInfo = Connection.GetWiFiNetworkInfo();
            DefaultWlanKey defWlanKey = new DefaultWlanKey();
            // The key comes from a new DefaultWlanKey and not from the connection's network reply;
            // only the SSID is taken from that reply.
            key = defWlanKey.HexNibbleValue.Value;
            ssid = networkInfo.Ssid;
        }
        #endregion

        public GetChannelRange_Response GetWiFiChannelRange()
        {
            return Connection.GetWiFiChannelRange();
        }

        public void SetWiFiChannel(int serverChannel)
        {
            // Reads the current range so the new server channel is applied with the same frequency
            // and channel list; for example, channels 1, 6 and 11 stay allowed while the server
            // moves to 6.
            var channelrange = GetWiFiChannelRange();
            var tempList = new List<int>();
            foreach (TU16 tempChannel in channelrange.Channels)
            {
                // Each TU16 channel is converted to int so the list fits the int sequence that
                // SetWiFiChannelRange expects.
                int value = tempChannel;
                tempList.Add(value);
            }
            SetWiFiChannelRange(serverChannel, channelrange.Frequency, tempList.AsEnumerable());
        }
        public void SetWiFiChannelRange (int serverChannel, RadioFrequency freq, IEnumerable<int> channels)
        {
            Connection.SetWiFiChannelRange(serverChannel, freq, channels);
        }

        #region Halow

        public void GetHaLowNetworkInfo(out string ssid, out uint channel, out uint txPower, out RegulatoryDomain regulatoryDomain, out HalowAuthenticationMode authentication)
        {
            var networkInfo = Connection.GetHaLowNetworkInfo();
            channel = networkInfo.Channel;
            ssid = networkInfo.Ssid;
            txPower = networkInfo.TxPower.Value;
            // MapDomain throws on a domain string it does not recognise, so this whole read fails
            // for such a domain.
            regulatoryDomain = MapDomain(networkInfo.RegulatoryDomain.Value);
            authentication = networkInfo.Authentication;
        }

        public static RegulatoryDomain MapDomain(string domain)
        {
            // The match ignores case and spaces: "European Union" becomes "europeanunion" and maps
            // to Eu, and "US" maps to Fcc like "FCC". A null domain throws at ToLower.
            switch(domain.ToLower().Replace(" ", ""))
            {
                case "worldwide":
                    return RegulatoryDomain.WorldWide;
                case "fcc":
                    return RegulatoryDomain.Fcc;
                case "us":
                    return RegulatoryDomain.Fcc;
                case "eu":
                    return RegulatoryDomain.Eu;
                case "europeanunion":
                    return RegulatoryDomain.Eu;
                case "japan":
                    return RegulatoryDomain.Japan;
                case "newzealand":
                    return RegulatoryDomain.NewZealand;
                case "australia":
                    return RegulatoryDomain.Australia;
                default:
                    throw new ArgumentOutOfRangeException(nameof(domain));
            }
        }

        public uint GetHaLowChannel()
        {
            return Connection.GetHaLowChannel();
        }

        public GetHalowApChannels_Response GetHaLowChannelRange()
        {
            return Connection.GetHaLowChannelRange();
        }

        public void SetHaLowChannel(uint channel)
        {
            Connection.SetHaLowChannel(channel);
        }

        public void SetHaLowChannelAndRegion(uint channel, RegulatoryDomain region)
        {
            Connection.SetHaLowChannelAndRegion(channel, region);
        }

        public void SetHaLowTxPower(uint power)
        {
            Connection.SetHaLowTxPower(power);
        }

        public void SetNetworkPassphrase(string passphrase)
        {
            Connection.SetNetworkPassphrase(passphrase);
        }
        #endregion Halow

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the event subscription is removed here; the connection itself is not disposed
            // by this class.
            Connection.BatteryUpdated -= ConnectionOnBatteryUpdated;
        }
    }
}
