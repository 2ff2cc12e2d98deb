/*
 * Checks the driver's settings interfaces against the instrument model that DriverHarness serves,
 * with one group of interfaces per test. Each test configures the model through the harness's
 * setup delegate, then reads values back through the interface. When it sets a value, it checks
 * both the model field and a read-back. Values that reach the driver later are awaited with
 * DriverHarness.WaitFor, and changes made to the model mid-test are made under a lock on the
 * model. The last two tests cover refusals by the driver and by the instrument, and check that a
 * refused value leaves the model as it was.
 */
using System;
using System.Linq;
using Brimeto.Core.Battery;
using Brimeto.Core.Supervisor;
using Brimeto.Sally.CameraS;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Ssi;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Authentication;
using Brimeto.Ssi.Interfaces.Corrections;
using Brimeto.Ssi.Interfaces.HaLowConfiguration;
using Brimeto.Ssi.Interfaces.InstrumentAccuracies;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Ssi.Interfaces.SensorProperties;
using Brimeto.Ssi.Interfaces.ServiceInfo;
using Brimeto.Ssi.Interfaces.StartupConfiguration;
using Brimeto.Ssi.Interfaces.StatusLight;
using Brimeto.Ssi.Interfaces.Tilt;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.Interfaces.TotalStation.Corrections;
using Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS;
using Brimeto.Ssi.Interfaces.WifiConfiguration;
using Xunit;
using CapabilityId = Brimeto.Sally.SallyInstrument.CapabilityId;
using CapabilityStatus = Brimeto.Core.CommonTypes.CapabilityStatus;
using StreamingState = Brimeto.Ssi.Interfaces.Tilt.StreamingState;

namespace Brimeto.Tests
{
    /// <summary>
    /// The settings interfaces of the driver against the instrument stand-in: identity, service,
    /// PPM constants, accuracies, power, environment, PIN/PUK, wireless links, corrections, tilt
    /// and the target illumination.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// An instrument error that the driver does not know.
        /// </summary>
        public interface IUnknownError : IInstrumentError
        {
        }

        [Fact]
        public void SensorPropertiesAreTheInstrumentsIdentity()
        {
            using (var harness = new DriverHarness(setup: model =>
            {
                model.Firmware = "5.2.7";
                model.InstrumentName = "Bridge North";
                model.ModelName = "SX10";
                model.ModelNumber = 10;
                model.SerialNumber = 812;
            }))
            {
                var properties = harness.Get<ISsiSensorProperties>();
                Assert.Equal("5.2.7", properties.GetSensorProperty<SensorFirmwareProperty>().Value);
                Assert.Equal("SX10", properties.GetSensorProperty<SensorModelProperty>().Value);
                Assert.Equal("Bridge North", properties.GetSensorProperty<SensorNameProperty>().Value);
                // The expected serial string 1000812 is built from both the model number 10 and
                // the serial 812, not from the serial alone.
                Assert.Equal("1000812", properties.GetSensorProperty<SensorSerialNumberProperty>().Value);
            }
        }

        [Fact]
        public void ServiceInfoGivesTheNextServiceAndWhetherServiceIsDue()
        {
            // The date is created as UTC, so the equality check with the driver's value does not
            // depend on the local time zone.
            var date = new DateTime(2028, 3, 1, 0, 0, 0, DateTimeKind.Utc);
            using (var harness = new DriverHarness(setup: model =>
            {
                model.NextServiceDate = date;
                // Marking the maintenance capability NotOk is what makes ServiceRequiredInfo
                // report true.
                model.CapabilityStatus[CapabilityId.FuncMaintenanceService] = CapabilityStatus.NotOk;
            }))
            {
                var service = harness.Get<ISsiServiceInfo>();
                Assert.Equal(date, service.GetServiceInfo<NextServiceDateInfo>().Value);
                Assert.True(service.GetServiceInfo<ServiceRequiredInfo>().Value);
            }
        }

        [Fact]
        public void PpmConstantsFollowFromTheCarrierWavelength()
        {
            using (var harness = new DriverHarness(setup: model => model.CarrierWavelengthNm = 905))
            {
                var ppm = harness.Get<ISsiPpmCorrectionParameter>();
                double micrometres = 0.905;
                // This is group refractivity at 0.905 um. The terms are 287.6155 +
                // 4.88660/0.819025 (about 5.9664) + 0.068/0.670802 (about 0.1014), giving about
                // 293.683.
                double groupRefractivity = 287.6155 + 4.88660 / (micrometres * micrometres) + 0.06800 / Math.Pow(micrometres, 4);
                // Scaling by 273.15/1013.25 gives about 79.17 for CarrierWaveLength. Scaling by
                // 273.15/293.15 gives about 273.65 for RefractiveIndex. Both are compared to nine
                // decimals.
                Assert.Equal(groupRefractivity * 273.15 / 1013.25, ppm.CarrierWaveLength, 9);
                Assert.Equal(groupRefractivity * 273.15 / 293.15, ppm.RefractiveIndex, 9);
            }
        }

        [Fact]
        public void AccuracyOfEachProfileIsTheInstrumentsStatedPrecision()
        {
            using (var harness = new DriverHarness(setup: model =>
            {
                model.AngleAccuracy = 5e-6;
                model.TrackingAngleAccuracy = 9e-6;
                model.PrismEdmAccuracy = 0.0008;
                model.PrismEdmPpm = 1;
                model.PrismTrackingEdmAccuracy = 0.003;
                model.DrEdmAccuracy = 0.002;
                model.DrTrackingEdmAccuracy = 0.005;
                model.DrTrackingEdmPpm = 3;
            }))
            {
                var accuracies = harness.Get<ISsiInstrumentAccuracies>();
                var standard = (IInstrumentAccuracyTotalStation)accuracies.GetAccuracy();
                Assert.Equal(5e-6, standard.HorizontalAngleAccuracy);
                Assert.Equal(0.0008, standard.DistanceAccuracyConstant);
                // The scale factor is 1 plus the ppm value times 1e-6, so 1 ppm gives 1.000001.
                Assert.Equal(1.000001, standard.DistanceAccuracyScaleFactor, 12);
                // The HighPrecision profile takes the tracking angle accuracy and the prism
                // tracking distance constant.
                var high = (IInstrumentAccuracyTotalStation)accuracies.GetAccuracyFromProfile(InstrumentAccuracyProfile.HighPrecision);
                Assert.Equal(9e-6, high.VerticalAngleAccuracy);
                Assert.Equal(0.003, high.DistanceAccuracyConstant);
                // CentringAccuracy0 takes the direct-reflex distance constant, and
                // CentringAccuracy1 takes the direct-reflex tracking one with its 3 ppm, giving
                // 1.000003.
                Assert.Equal(0.002, ((IInstrumentAccuracyTotalStation)accuracies.GetAccuracyFromProfile(InstrumentAccuracyProfile.CentringAccuracy0)).DistanceAccuracyConstant);
                var drTracking = (IInstrumentAccuracyTotalStation)accuracies.GetAccuracyFromProfile(InstrumentAccuracyProfile.CentringAccuracy1);
                Assert.Equal(0.005, drTracking.DistanceAccuracyConstant);
                Assert.Equal(1.000003, drTracking.DistanceAccuracyScaleFactor, 12);
                // Exactly five profiles are listed. The refusal test below checks that an
                // undefined profile value is not among them.
                Assert.Equal(5, accuracies.ListSupportedProfile().Count());
            }
        }

        [Fact]
        public void PowerFollowsTheBatteryAndTheExternalSupply()
        {
            using (var harness = new DriverHarness(setup: model => model.BatteryLifePercent = 64))
            {
                var power = harness.Get<ISsiPower>();
                var battery = power.GetPowerSources<IInternalBattery>().First();
                // The battery level arrives asynchronously, so it is awaited before the state
                // checks.
                Assert.True(DriverHarness.WaitFor(() => battery.Level == 64));
                Assert.Equal(BatteryState.Good, battery.State);
                Assert.Equal(BatteryChargingState.NotCharging, battery.ChargingState);
                Assert.Same(battery, power.CurrentPowerSource);

                IPowerSource changedTo = null;
                power.CurrentPowerSourceChanged += (sender, e) => changedTo = e.PowerSource;
                lock (harness.Model)
                {
                    harness.Model.AcLine = Ac.BackupPower;
                }
                // PowerChanged pushes the model's power change to the driver. Backup power raises
                // the change event, yet the battery remains the current source.
                harness.Instrument.PowerChanged();
                Assert.True(DriverHarness.WaitFor(() => changedTo != null));
                Assert.Same(battery, power.CurrentPowerSource);

                lock (harness.Model)
                {
                    // An online AC line, together with a charging battery drawing current, makes
                    // external power the current source and marks the battery as charging.
                    harness.Model.AcLine = Ac.Online;
                    harness.Model.BatteryFlag = Flag.Charging;
                    harness.Model.BatteryCurrent = 1.4f;
                }
                harness.Instrument.PowerChanged();

                Assert.True(DriverHarness.WaitFor(() => changedTo is IExternalPower));
                Assert.Equal(ExternalPowerState.Connected, ((IExternalPower)power.CurrentPowerSource).State);
                Assert.Equal(BatteryChargingState.Charging, battery.ChargingState);
            }
        }

        [Fact]
        public void PressureAndTemperatureComeFromTheInstrumentStatus()
        {
            using (var harness = new DriverHarness(setup: model =>
            {
                model.Pressure = 987.6;
                model.Temperature = -5.5;
            }))
            {
                var pressure = harness.Get<ISsiPressure>();
                var temperature = harness.Get<ISsiTemperature>();
                // The values are compared to six decimals only.
                Assert.Equal(987.6, pressure.GetPressure(), 6);
                Assert.Equal(-5.5, temperature.GetTemperature(), 6);

                lock (harness.Model)
                {
                    harness.Model.Pressure = 1002.3;
                    harness.Model.Temperature = 21.4;
                }
                // Both values are awaited together, since the driver picks up changed status
                // values only after some delay.
                Assert.True(DriverHarness.WaitFor(() => Math.Abs(pressure.GetPressure() - 1002.3) < 1e-6 && Math.Abs(temperature.GetTemperature() - 21.4) < 1e-6));
            }
        }

        [Fact]
        public void PinIsSetOnTheInstrumentAndPinAndPukAreRead()
        {
            using (var harness = new DriverHarness(setup: model => model.Puk = "90817263"))
            {
                var authentication = harness.Get<ISsiAuthentication>();
                // The PIN is written to the model and read back. The PUK is only read.
                authentication.SetAuthenticationPin("4711");
                Assert.Equal("4711", harness.Model.Pin);
                Assert.Equal("4711", authentication.GetAuthenticationPin());
                Assert.Equal("90817263", authentication.GetAuthenticationPuk());
            }
        }

        [Fact]
        public void WifiSettingsAreReadAndTheChannelAndKeyAreSet()
        {
            using (var harness = new DriverHarness())
            {
                var wifi = harness.Get<ISsiWifiConfiguration>();
                // Only channel and encryption are settable. The SSID is readable, but creating an
                // SSID parameter is refused, as the refusal test shows.
                Assert.Equal(new[] { WifiParameterType.Channel, WifiParameterType.Encryption }, wifi.ListSupportedWifiParameterTypes());
                var settings = wifi.GetWifiSettings();
                Assert.Equal(harness.Model.WifiSsid, settings.Parameters.OfType<IWifiParameterSSID>().Single().SSID);
                Assert.Equal(Channel.CH6, settings.Parameters.OfType<IWifiParameterChannel>().Single().Channel);
                Assert.Equal(EncryptionType.WEPKey, settings.Parameters.OfType<IWifiParameterEncryption>().Single().Encryption);

                var channel = (IWifiParameterChannel)wifi.CreateWifiParameter(WifiParameterType.Channel);
                // The channel parameter offers as many channels as the model lists for WiFi.
                Assert.Equal(harness.Model.WifiChannels.Count, channel.SupportedChannels.Count());
                channel.Channel = Channel.CH11;
                var encryption = (IWifiParameterEncryption)wifi.CreateWifiParameter(WifiParameterType.Encryption);
                encryption.Key = "harbour-gate-17";
                var changes = new WifiSettings();
                changes.Parameters.Add(channel);
                changes.Parameters.Add(encryption);
                wifi.SetWifiSettings(changes);

                // Channel.CH11 reaches the model as the plain number 11.
                Assert.Equal(11, harness.Model.WifiChannel);
                Assert.Equal("harbour-gate-17", harness.Model.WlanPasskey);
                Assert.Equal(Channel.CH11, wifi.GetWifiSettings().Parameters.OfType<IWifiParameterChannel>().Single().Channel);
            }
        }

        [Fact]
        public void HaLowSettingsAreReadAndChannelPowerRegionAndKeyAreSet()
        {
            using (var harness = new DriverHarness())
            {
                var halow = harness.Get<ISsiHaLowConfiguration>();
                Assert.Equal(
                    new[] { HaLowParameterType.Channel, HaLowParameterType.TxPower, HaLowParameterType.RegulatoryDomain, HaLowParameterType.Encryption },
                    halow.ListSupportedHaLowParameterTypes());
                var settings = halow.GetHaLowSettings();
                Assert.Equal(harness.Model.HalowSsid, settings.Parameters.OfType<IHaLowParameterSSID>().Single().SSID);
                // HaLow channels are plain numbers cast to the WiFi Channel enum, here 3, with a
                // transmit power of 14.
                Assert.Equal((Channel)3, settings.Parameters.OfType<IHaLowParameterChannel>().Single().Channel);
                Assert.Equal(14u, settings.Parameters.OfType<IHaLowParameterTxPower>().Single().TxPower);
                Assert.Equal(HaLowRegulatoryDomain.Eu, settings.Parameters.OfType<IHaLowParameterRegulatoryDomain>().Single().Domain);
                Assert.Equal(EncryptionType.WPA3, settings.Parameters.OfType<IHaLowParameterEncryption>().Single().Encryption);

                var channel = (IHaLowParameterChannel)halow.CreateHaLowParameter(HaLowParameterType.Channel);
                // The supported HaLow channels are the model's numbers, cast the same way and in
                // the same order.
                Assert.Equal(harness.Model.HalowChannels.Select(c => (Channel)c), channel.SupportedChannels);
                channel.Channel = (Channel)7;
                var txPower = (IHaLowParameterTxPower)halow.CreateHaLowParameter(HaLowParameterType.TxPower);
                txPower.TxPower = 20;
                var encryption = (IHaLowParameterEncryption)halow.CreateHaLowParameter(HaLowParameterType.Encryption);
                encryption.Key = "long-range-link";
                var region = (IHaLowParameterRegulatoryDomain)halow.CreateHaLowParameter(HaLowParameterType.RegulatoryDomain);
                region.Domain = HaLowRegulatoryDomain.Fcc;
                var changes = new HaLowSettings();
                changes.Parameters.Add(channel);
                changes.Parameters.Add(txPower);
                changes.Parameters.Add(region);
                changes.Parameters.Add(encryption);
                halow.SetHaLowSettings(changes);

                // The HaLow key lands in the same WlanPasskey field that the WiFi key uses.
                Assert.Equal("long-range-link", harness.Model.WlanPasskey);
                settings = halow.GetHaLowSettings();
                Assert.Equal((Channel)7, settings.Parameters.OfType<IHaLowParameterChannel>().Single().Channel);
                Assert.Equal(20u, settings.Parameters.OfType<IHaLowParameterTxPower>().Single().TxPower);
                Assert.Equal(HaLowRegulatoryDomain.Fcc, settings.Parameters.OfType<IHaLowParameterRegulatoryDomain>().Single().Domain);

                // A region alone keeps the current channel, which Japan does not allow.
                region.Domain = HaLowRegulatoryDomain.Japan;
                changes = new HaLowSettings();
                changes.Parameters.Add(region);
                // The refused change throws SsiException and leaves the previous Fcc region in
                // place.
                Assert.Throws<SsiException>(() => halow.SetHaLowSettings(changes));
                Assert.Equal(HaLowRegulatoryDomain.Fcc, halow.GetHaLowSettings().Parameters.OfType<IHaLowParameterRegulatoryDomain>().Single().Domain);
            }
        }

        [Fact]
        public void StartupRadioAndLongRangeRadioAreSetAndRead()
        {
            using (var harness = new DriverHarness())
            {
                var startup = harness.Get<ISsiStartupConfiguration>();
                Assert.Equal(StartupMode.WiFi, startup.GetStartupMode());
                // With StartupMode.None, only a single radio link type remains active on the
                // model.
                startup.SetStartupMode(StartupMode.None);
                Assert.Equal(new[] { LinkTypes.Cirronet }, harness.Model.ActiveRadios);
                Assert.Equal(StartupMode.None, startup.GetStartupMode());

                var radio = harness.Get<ISsiRadioConfigurationTS>();
                var configuration = radio.CreateRadioConfiguration(RadioMode.ModeBasic);
                configuration.Channel = 12;
                configuration.NetworkId = 200;
                // Channel is written to the model's RadioNetworkNumber and NetworkId to its
                // RadioLockoutKey, and both read back unchanged.
                radio.SetRadioConfiguration(configuration);
                Assert.Equal(12, harness.Model.RadioNetworkNumber);
                Assert.Equal(200, harness.Model.RadioLockoutKey);
                var read = radio.GetRadioConfiguration();
                Assert.Equal(12, read.Channel);
                Assert.Equal(200, read.NetworkId);
            }
        }

        [Fact]
        public void HorizontalAngleOffsetIsSetAndRead()
        {
            using (var harness = new DriverHarness())
            {
                var adjustment = harness.Get<ISsiHorizontalAngleAdjustment>();
                var idle = harness.Get<ISsiIdleAngles>();
                double before = idle.GetIdleAngles().HorizontalAngle;
                adjustment.SetHorizontalAngleOffset(0.7312);
                // The offset is stored on the model as HorizontalCircleAdjust and returned
                // unchanged by the getter.
                Assert.Equal(0.7312, harness.Model.HorizontalCircleAdjust);
                Assert.Equal(0.7312, adjustment.GetHorizontalAngleOffset());
                // The instrument reports its horizontal circle plus the offset.
                Assert.Equal(before + 0.7312, idle.GetIdleAngles().HorizontalAngle, 6);
            }
        }

        [Fact]
        public void CorrectionValuesAreTheInstrumentsTiltOffsetAndCollimationError()
        {
            using (var harness = new DriverHarness(setup: model =>
            {
                model.TiltOffsetTrunnion = 0.00031;
                model.TiltOffsetSighting = -0.00017;
                model.TrackerCollimationHa = 0.00005;
                model.TrackerCollimationVa = -0.00008;
            }))
            {
                // Tilt offsets and tracker collimation are passed through from the model as set,
                // with no conversion.
                var corrections = harness.Get<ISsiCorrectionValues>();
                var tilt = corrections.GetError<ITiltOffset>();
                Assert.Equal(0.00031, tilt.Trunnion);
                Assert.Equal(-0.00017, tilt.Sighting);
                var collimation = corrections.GetError<ITrackerCollimationError>();
                Assert.Equal(0.00005, collimation.HorizontalAngle);
                Assert.Equal(-0.00008, collimation.VerticalAngle);
            }
        }

        [Fact]
        public void TiltIsReadOnceAndStreamed()
        {
            using (var harness = new DriverHarness(setup: model =>
            {
                model.TiltTrunnion = 0.0004;
                model.TiltSighting = -0.0002;
            }))
            {
                var tilt = harness.Get<ISsiTilt>();
                // A single GetTilt reads the tilt without starting the TiltBubble task. Only
                // streaming starts that task, and stopping removes it.
                var once = tilt.GetTilt();
                Assert.Equal(TiltState.DualAxesSensorOn, once.State);
                Assert.Equal(0.0004, once.Trunnion);
                Assert.Equal(-0.0002, once.Sighting);
                Assert.False(harness.Model.RunningTasks.ContainsKey(ImTask.TiltBubble));

                LevelTilt streamed = null;
                TiltState? stateChangedTo = null;
                tilt.TiltChanged += (sender, e) => streamed = e.LevelTilt;
                tilt.TiltStateChanged += (sender, e) => stateChangedTo = e.State;
                tilt.StartStreamingTiltValues();
                Assert.Equal(StreamingState.Started, tilt.StreamingState);
                Assert.True(harness.Model.RunningTasks.ContainsKey(ImTask.TiltBubble));
                lock (harness.Model)
                {
                    harness.Model.TiltTrunnion = 0.003;
                }
                // After the trunnion is raised to 0.003, the streamed value shows OutOfRange and
                // the state-change event fires with the same state.
                Assert.True(DriverHarness.WaitFor(() => streamed != null && streamed.Trunnion == 0.003));
                Assert.Equal(TiltState.OutOfRange, streamed.State);
                Assert.Equal(TiltState.OutOfRange, stateChangedTo);
                tilt.StopStreamingTiltValues();
                Assert.Equal(StreamingState.Stopped, tilt.StreamingState);
                Assert.False(harness.Model.RunningTasks.ContainsKey(ImTask.TiltBubble));
            }
        }

        [Fact]
        public void TiltCompensatorIsSwitchedOffAndOn()
        {
            using (var harness = new DriverHarness())
            {
                var compensator = harness.Get<ISsiTiltCompensator>();
                // The compensator is expected to be enabled at start. Each switch writes
                // CompensatorOn on the model and is reflected by the driver's flag.
                Assert.True(compensator.IsCompensatorEnabled);
                compensator.DisableCompensator();
                Assert.False(harness.Model.CompensatorOn);
                Assert.False(compensator.IsCompensatorEnabled);
                compensator.EnableCompensator();
                Assert.True(harness.Model.CompensatorOn);
                Assert.True(compensator.IsCompensatorEnabled);
            }
        }

        [Fact]
        public void TargetIlluminationIsSetAndItsConfigurationRead()
        {
            using (var harness = new DriverHarness())
            {
                var light = harness.Get<ISsiStatusLight>();
                var configuration = light.CreateStatusLightConfiguration(StatusLightType.TargetIlluminationLight);
                configuration.LightState = StatusLightState.Flashing;
                light.SetStatusLightConfiguration(new[] { configuration });
                // StatusLightState.Flashing is mapped to the model's IlluminationState.Flashing
                // and read back from the configuration.
                Assert.Equal(IlluminationState.Flashing, harness.Model.TargetIllumination);
                Assert.Equal(StatusLightState.Flashing, light.GetStatusLightConfiguration().Single().LightState);
            }
        }

        [Fact]
        public void DriverRefusesWhatItDoesNotSupport()
        {
            using (var harness = new DriverHarness())
            {
                // A five-digit PIN is refused before it reaches the model, whose PIN stays null.
                // The four-digit PIN in the PIN test is accepted.
                Assert.Throws<InvalidParameterException>(() => harness.Get<ISsiAuthentication>().SetAuthenticationPin("12345"));
                Assert.Null(harness.Model.Pin);
                Assert.Throws<NotSupportedException>(() => harness.Get<ISsiWifiConfiguration>().CreateWifiParameter(WifiParameterType.SSID));
                Assert.Throws<NotSupportedException>(() => harness.Get<ISsiHaLowConfiguration>().CreateHaLowParameter(HaLowParameterType.SSID));
                var accuracies = harness.Get<ISsiInstrumentAccuracies>();
                // An undefined profile value gives false and null rather than an exception, and so
                // does an unknown error interface.
                Assert.False(accuracies.IsSupported((InstrumentAccuracyProfile)9));
                Assert.Null(accuracies.GetAccuracyFromProfile((InstrumentAccuracyProfile)9));
                var corrections = harness.Get<ISsiCorrectionValues>();
                Assert.False(corrections.IsSupported<IUnknownError>());
                Assert.Null(corrections.GetError<IUnknownError>());
            }
        }

        [Fact]
        public void InstrumentRefusesValuesAndFunctionsItDoesNotSupport()
        {
            // Without the MainWiFi capability, reading the WiFi settings throws instead of
            // returning empty settings.
            using (var harness = new DriverHarness(setup: model => model.CapabilityStatus.Remove(CapabilityId.MainWiFi)))
            {
                var wifi = harness.Get<ISsiWifiConfiguration>();
                Assert.Throws<OperationNotSupportedException>(() => wifi.GetWifiSettings());

                var halow = harness.Get<ISsiHaLowConfiguration>();
                var txPower = (IHaLowParameterTxPower)halow.CreateHaLowParameter(HaLowParameterType.TxPower);
                txPower.TxPower = 30;
                var settings = new HaLowSettings();
                settings.Parameters.Add(txPower);
                // A transmit power of 30 is refused with SsiException, and the model keeps its 14.
                Assert.Throws<SsiException>(() => halow.SetHaLowSettings(settings));
                Assert.Equal(14u, harness.Model.HalowTxPower);

                var radio = harness.Get<ISsiRadioConfigurationTS>();
                var configuration = radio.CreateRadioConfiguration(RadioMode.ModeBasic);
                configuration.Channel = 70;
                // Channel 70 surfaces as a SensorException wrapping the SsiException, and the
                // model's network number stays at 5.
                var e = Assert.Throws<SensorException>(() => radio.SetRadioConfiguration(configuration));
                Assert.IsType<SsiException>(e.InnerException);
                Assert.Equal(5, harness.Model.RadioNetworkNumber);
            }
        }
    }
}
