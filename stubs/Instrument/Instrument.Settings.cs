/*
 * Part of the stand-in for the instrument (see Program.cs): the settings
 * (accuracies, circle adjustment, tracker collimation, illumination, Wi-Fi, HaLow, radios).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Core.Error;
using Brimeto.Core.Supervisor;
using Brimeto.Core.WirelessNetworking;
using Brimeto.Core.XnpProtocol;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Types;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;
using WifiEncryption = Brimeto.Core.WirelessNetworking.EncryptionType;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// Wavelength of the distance meter's carrier in nanometres; the group refraction index
        /// sent to the client is computed from it.
        /// </summary>
        public double CarrierWavelengthNm { get; set; } = 658.0;

        /// <summary>
        /// The stated accuracies: angles in radians, the distance meter as a constant in metres
        /// plus parts per million, for a prism and for reflectorless (DR), each for a single
        /// measurement and for tracking.
        /// </summary>
        public double AngleAccuracy { get; set; } = 1.0 / 206264.806;

        public double TrackingAngleAccuracy { get; set; } = 2.0 / 206264.806;

        public double PrismEdmAccuracy { get; set; } = 0.001;

        public double PrismEdmPpm { get; set; } = 1.5;

        public double PrismTrackingEdmAccuracy { get; set; } = 0.002;

        public double PrismTrackingEdmPpm { get; set; } = 1.5;

        public double DrEdmAccuracy { get; set; } = 0.002;

        public double DrEdmPpm { get; set; } = 2.0;

        public double DrTrackingEdmAccuracy { get; set; } = 0.004;

        public double DrTrackingEdmPpm { get; set; } = 2.0;

        /// <summary>
        /// The range of reflectorless distance measurements, in metres.
        /// </summary>
        public double DrMinRange { get; set; } = 1.5;

        public double DrMaxRange { get; set; } = 1200.0;

        /// <summary>
        /// Offset added to the horizontal circle, in radians.
        /// </summary>
        public double HorizontalCircleAdjust { get; set; }

        /// <summary>
        /// With sign 1, the horizontal angle reported for a circle reading: the reading plus
        /// HorizontalCircleAdjust, in [0, 2π); with sign −1, the circle reading of a reported
        /// angle.
        /// </summary>
        public double AdjustHorizontal(double angle, int sign)
        {
            return Normalize(angle + sign * HorizontalCircleAdjust);
        }

        /// <summary>
        /// The tracker's collimation error in radians: the direction to the prism that the
        /// tracker sees, less the direction of the line of sight.
        /// </summary>
        public double TrackerCollimationHa { get; set; } = 0.00004;

        public double TrackerCollimationVa { get; set; } = -0.00002;

        public IlluminationState TargetIllumination { get; set; } = IlluminationState.Off;

        /// <summary>
        /// The Wi-Fi access point: its name follows from the instrument's model and serial.
        /// </summary>
        public string WifiSsid
        {
            get { return $"{ModelName}-{SerialNumber}"; }
        }

        public RadioFrequency WifiFrequency { get; set; } = RadioFrequency.TwoFourGigaHertz;

        /// <summary>
        /// The Wi-Fi channels allowed in the instrument's country, and the one the access point
        /// uses.
        /// </summary>
        public List<ushort> WifiChannels { get; set; } = new List<ushort> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        public ushort WifiChannel { get; set; } = 6;

        /// <summary>
        /// The pass key of the wireless access points (Wi-Fi and HaLow).
        /// </summary>
        public string WlanPasskey { get; set; } = "sx12-factory-key";

        /// <summary>
        /// The HaLow access point: name, region, the channels of that region, channel and
        /// transmit power in dBm.
        /// </summary>
        public string HalowSsid
        {
            get { return $"{ModelName}-{SerialNumber}-HaLow"; }
        }

        public RegulatoryDomain HalowRegion { get; set; } = RegulatoryDomain.Eu;

        public uint[] HalowChannels
        {
            get { return HalowRegionChannels[HalowRegion]; }
        }

        /// <summary>
        /// The HaLow channels each region allows.
        /// </summary>
        public Dictionary<RegulatoryDomain, uint[]> HalowRegionChannels { get; } = new Dictionary<RegulatoryDomain, uint[]>
        {
            { RegulatoryDomain.WorldWide, new uint[] { 1, 3, 5 } },
            { RegulatoryDomain.Fcc, new uint[] { 1, 3, 5, 7, 9, 11, 13, 15, 17, 19, 21, 23, 25 } },
            { RegulatoryDomain.Eu, new uint[] { 1, 3, 5, 7, 9 } },
            { RegulatoryDomain.Japan, new uint[] { 9, 13, 15, 17, 19, 21 } },
            { RegulatoryDomain.NewZealand, new uint[] { 27, 29, 31, 33, 35, 37 } },
            { RegulatoryDomain.Australia, new uint[] { 27, 29, 31, 33, 35, 37 } },
        };

        public uint HalowChannel { get; set; } = 3;

        public uint HalowTxPower { get; set; } = 14;

        public uint HalowTxPowerMax { get; set; } = 24;

        public HalowAuthenticationMode HalowAuthentication { get; set; } = HalowAuthenticationMode.Wpa3;

        /// <summary>
        /// The radios the instrument starts with.
        /// </summary>
        public List<LinkTypes> ActiveRadios { get; set; } = new List<LinkTypes> { LinkTypes.WiFi };

        /// <summary>
        /// The long-range radio: its channel (network number, 0 to RadioChannelMax) and its
        /// network id (lockout key).
        /// </summary>
        public sbyte RadioNetworkNumber { get; set; } = 5;

        public sbyte RadioChannelMax { get; set; } = 63;

        public byte RadioLockoutKey { get; set; } = 17;
    }

    /// <summary>
    /// The settings of the instrument: survey data, corrections, the target illumination and the
    /// wireless links.
    /// </summary>
    internal sealed partial class Instrument
    {
        private void AddRulesSettings()
        {
            On<GetSurveyInstrumentData_Request>((call, request) =>
            {
                call.Reply(new GetSurveyInstrumentData_Response(
                    new MeasurePrecision(Model.AngleAccuracy, Model.AngleAccuracy, Model.DrEdmAccuracy, Model.DrEdmPpm),
                    new MeasurePrecision(Model.AngleAccuracy, Model.AngleAccuracy, Model.PrismEdmAccuracy, Model.PrismEdmPpm),
                    new MeasurePrecision(Model.TrackingAngleAccuracy, Model.TrackingAngleAccuracy, Model.DrTrackingEdmAccuracy, Model.DrTrackingEdmPpm),
                    new MeasurePrecision(Model.TrackingAngleAccuracy, Model.TrackingAngleAccuracy, Model.PrismTrackingEdmAccuracy, Model.PrismTrackingEdmPpm),
                    Model.DrMinRange, Model.DrMaxRange, Model.CarrierWavelengthNm, GroupRefractivity(Model.CarrierWavelengthNm)));
            });
            On<GetHorizontalCircleAdjust_Request>((call, request) =>
            {
                call.Reply(new GetHorizontalCircleAdjust_Response(Model.HorizontalCircleAdjust));
            });
            On<SetHorizontalCircleAdjust_Request>((call, request) =>
            {
                Model.HorizontalCircleAdjust = request.HaDeltaRadians;
            });
            On<GetTrackerCollimationError_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLockPrism))
                {
                    call.Reply(new GetTrackerCollimationError_Response(new CollimationError(Model.TrackerCollimationHa, Model.TrackerCollimationVa)));
                }
            });
            On<SetTrackerCollimationError_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLockPrism))
                {
                    Model.TrackerCollimationHa = request.Error.HorizontalAngle;
                    Model.TrackerCollimationVa = request.Error.VerticalAngle;
                }
            });
            On<SetTargetIllumination_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainTil2))
                {
                    Model.TargetIllumination = request.State;
                }
            });
        }

        private void AddRulesWireless()
        {
            On<GetNetworkInfo_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainWiFi))
                {
                    var encryption = Model.Has(CapabilityId.MainWifiApWpa2) ? WifiEncryption.Aes : Model.Has(CapabilityId.MainWifiAp) ? WifiEncryption.Wep : WifiEncryption.None;
                    var authentication = Model.Has(CapabilityId.MainWifiApWpa2) ? AuthenticationMode.Wpa2Personal : AuthenticationMode.Open;
                    call.Reply(new GetNetworkInfo_Response(Model.WifiSsid, NetworkType.Infrastructure, encryption, authentication));
                }
            });
            On<GetChannelRange_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainWiFi))
                {
                    call.Reply(new GetChannelRange_Response(Model.WifiFrequency, new TArray<TU16>(Model.WifiChannels.Select(c => (TU16)c).ToArray()), Model.WifiChannel));
                }
            });
            On<SetChannelRange_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainWifiApSetChannel))
                {
                    return;
                }
                var channels = request.Channels.Select(c => (ushort)c).ToList();
                if (channels.Count == 0 || channels.Any(c => !IsWifiChannel(request.Frequency, c)) || !channels.Contains(request.ServerChannel))
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"Channel {(ushort)request.ServerChannel} is not allowed");
                    return;
                }
                Model.WifiFrequency = request.Frequency;
                Model.WifiChannels = channels;
                Model.WifiChannel = request.ServerChannel;
            });
            On<SetWlanPasskey_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainWlanSetApKey))
                {
                    return;
                }
                string key = request.Key;
                if (key == null || key.Length < 8 || key.Length > 63)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, "A pass key has 8 to 63 characters");
                    return;
                }
                Model.WlanPasskey = key;
            });
            On<GetHalowNetworkApInfo_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainHalowAp))
                {
                    call.Reply(new GetHalowNetworkApInfo_Response(Model.HalowSsid, Model.HalowChannel, Model.HalowTxPower, Model.HalowRegion.ToString(), Model.HalowAuthentication));
                }
            });
            On<GetHalowApChannels_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainHalowAp))
                {
                    call.Reply(new GetHalowApChannels_Response(new TArray<TU32>(Model.HalowChannels.Select(c => (TU32)c).ToArray())));
                }
            });
            On<SetHalowApChannel_Request>((call, request) =>
            {
                SetHalowChannel(call, Model.HalowRegion, request.Channel);
            });
            On<SetHalowApChannelAndRegion_Request>((call, request) =>
            {
                SetHalowChannel(call, request.Region, request.Channel);
            });
            On<SetHalowApTxPower_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainHalowAp))
                {
                    return;
                }
                if (request.TxPower > Model.HalowTxPowerMax)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"The transmit power is at most {Model.HalowTxPowerMax} dBm");
                    return;
                }
                Model.HalowTxPower = request.TxPower;
            });
            On<Brimeto.Core.WirelessNetworking.GetActiveRadio_Request>((call, request) =>
            {
                call.Reply(new Brimeto.Core.WirelessNetworking.GetActiveRadio_Response(new TArray<LinkTypeWrap>(Model.ActiveRadios.Select(r => new LinkTypeWrap(r)).ToArray())));
            });
            On<Brimeto.Core.WirelessNetworking.SetActiveRadio_Request>((call, request) =>
            {
                var radios = request.Radios.Select(r => r.Type).ToList();
                var missing = radios.Where(r => !HasRadio(r)).ToList();
                if (radios.Count == 0 || missing.Count > 0)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterNotSupported, $"The instrument has no radio {string.Join(", ", missing)}");
                    return;
                }
                Model.ActiveRadios = radios;
            });
            On<GetCirronetNetworkConfiguration_Request>((call, request) =>
            {
                if (!Refuse(call, CapabilityId.MainLongRangeRadio))
                {
                    call.Reply(new GetCirronetNetworkConfiguration_Response(Model.RadioNetworkNumber, Model.RadioLockoutKey));
                }
            });
            On<SetCirronetNetworkConfiguration_Request>((call, request) =>
            {
                if (Refuse(call, CapabilityId.MainLongRangeRadio))
                {
                    return;
                }
                sbyte channel = request.NetworkNumber;
                if (channel < 0 || channel > Model.RadioChannelMax)
                {
                    call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"The radio has channels 0 to {Model.RadioChannelMax}");
                    return;
                }
                Model.RadioNetworkNumber = channel;
                Model.RadioLockoutKey = request.LockoutKey;
            });
        }

        private bool HasRadio(LinkTypes radio)
        {
            switch (radio)
            {
                case LinkTypes.WiFi:
                    return Model.Has(CapabilityId.MainWiFi);
                case LinkTypes.HaLow:
                    return Model.Has(CapabilityId.MainHalowAp);
                case LinkTypes.Cirronet:
                    return Model.Has(CapabilityId.MainLongRangeRadio);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the HaLow region and channel, refusing a channel the region does not allow.
        /// </summary>
        private void SetHalowChannel(Call call, RegulatoryDomain region, uint channel)
        {
            if (Refuse(call, CapabilityId.MainHalowAp))
            {
                return;
            }
            uint[] channels;
            if (!Model.HalowRegionChannels.TryGetValue(region, out channels) || !channels.Contains(channel))
            {
                call.Fail(RequestStatus.ProtocolError, (byte)ProtocolErrorCode.ParameterOutOfRange, $"Channel {channel} is not allowed in {region}");
                return;
            }
            Model.HalowRegion = region;
            Model.HalowChannel = channel;
        }

        private static bool IsWifiChannel(RadioFrequency frequency, ushort channel)
        {
            return frequency == RadioFrequency.TwoFourGigaHertz ? channel >= 1 && channel <= 14
                : frequency == RadioFrequency.FiveGigaHertz && channel >= 36 && channel <= 165;
        }

        /// <summary>
        /// The group refractivity of standard air, (n - 1)·10⁶, for light of the given
        /// wavelength (Barrell and Sears).
        /// </summary>
        private static double GroupRefractivity(double wavelengthNm)
        {
            double micrometres = wavelengthNm / 1000.0;
            return 287.6155 + 4.88660 / (micrometres * micrometres) + 0.06800 / Math.Pow(micrometres, 4);
        }
    }
}
