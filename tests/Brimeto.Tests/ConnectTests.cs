/*
 * Exercises the driver's connection life cycle against an Instrument served by InstrumentServer on
 * loopback, with DriverHarness building both sides and the sensor. Each test connects through the
 * harness's Ethernet settings or its own, then checks the sensor's ConnectionState and the
 * instrument's InstrumentModel, which is read under a lock on the model. The tests cover the
 * listed connection types, the connect sequence and the interfaces it builds, PIN refusal, cancel
 * and a second connect, each disconnect mode, and link loss as the battery state decides.
 * SetBattery changes the battery and waits until the driver has seen the change, so that the
 * following link drop meets the new battery state. Disposing the harness disconnects the sensor if
 * it is still connected.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Brimeto.Core.Battery;
using Brimeto.Core.Supervisor;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Sally.SallyInstrument;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Ssi.Interfaces.SensorProperties;
using Brimeto.Ssi.Interfaces.TotalStation;
using Xunit;

namespace Brimeto.Tests
{
    /// <summary>
    /// The driver's start: its listings, connecting to the instrument stand-in, disconnecting in
    /// each mode, and losing the link.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void ListedConnectionTypesAndTheirParametersAreAccepted()
        {
            // No connect here, because the test builds its own settings for each listed connection
            // type.
            using (var harness = new DriverHarness(connect: false))
            {
                // The harness's Driver is cast to the XNPCommon DriverBase, whose Name() reports
                // the driver's short name.
                Assert.Equal("SXSeries", ((Brimeto.Ssi.Driver.XNPCommon.DriverBase)harness.Driver).Name());
                Assert.Equal("BrimetoSXSeries", harness.Driver.DriverInformation.LicenseName);
                // Each type gets settings built from every parameter type the sensor lists for it,
                // each parameter made by CreateConnectionParameter.
                foreach (var type in harness.Sensor.ListSupportedConnectionTypes())
                {
                    var settings = new ConnectionSettings(type, harness.Sensor.ListSupportedConnectionParameterTypes(type).Select(harness.Sensor.CreateConnectionParameter));
                    var ip = settings.GetParameter<IConnectionParameterIPSettings>();
                    if (ip == null)
                    {
                        // A radio link needs a radio modem: the driver takes the type and asks
                        // the link for one, which has none here.
                        Assert.IsAssignableFrom<SsiException>(Record.Exception(() => harness.Sensor.Connect(settings)));
                        continue;
                    }
                    // Only the IP parameter is filled in, pointing at the loopback port that the
                    // harness's server reads back.
                    ip.Host = "127.0.0.1";
                    ip.Port = harness.Server.Port;
                    harness.Sensor.Connect(settings);
                    Assert.Equal(ConnectionState.Connected, harness.Sensor.ConnectionState);
                    // Disconnecting before the next type matters, because a connect on a connected
                    // sensor throws AlreadyConnectedException, as a later test shows.
                    harness.Sensor.Disconnect();
                }
            }
        }

        [Fact]
        public void ConnectRunsTheWholeSequenceAndBuildsTheInterfaces()
        {
            // Setup runs before the server starts, so the driver never sees MainServo and must
            // leave the Servo interface out, as the last assertion checks.
            using (var harness = new DriverHarness(setup: model => model.CapabilityStatus.Remove(CapabilityId.MainServo)))
            {
                Assert.Equal(ConnectionState.Connected, harness.Sensor.ConnectionState);
                // The serial number is fetched through the sensor-properties interface that the
                // connect built, and it must match the model's serial.
                var serial = harness.Get<ISsiSensorProperties>().GetSensorProperty<SensorSerialNumberProperty>();
                Assert.Equal("1234567", serial.Value);
                // The model is locked while several of its fields are read, so that all of them
                // come from one consistent moment.
                lock (harness.Model)
                {
                    Assert.Equal(StateId.Run, harness.Model.State);
                    // Connecting leaves exactly one client session on the instrument, and that
                    // session is unlocked.
                    Assert.True(harness.Model.Clients.Values.Single().Unlocked);
                    // After a connect the instrument runs the status and tracking tasks, with
                    // tracking in IdleAngles mode.
                    Assert.True(harness.Model.RunningTasks.ContainsKey(ImTask.InstrumentStatus));
                    Assert.True(harness.Model.RunningTasks.ContainsKey(ImTask.Tracking));
                    Assert.Equal(TrackingMode.IdleAngles, harness.Model.TrackingMode);
                }
                // Some server session must route to the instrument's ImAddress, which shows that
                // the driver addressed the instrument manager.
                Assert.Contains(harness.Server.Sessions, session => session.Routes.ContainsKey(harness.Instrument.ImAddress));
                // The interface types are collected once into a list for the checks that follow.
                var types = harness.Sensor.ListSupportedInterfaceTypes().ToList();
                Assert.Contains(InterfaceTypeTotalStation.Measurement, types);
                Assert.Contains(InterfaceTypeVision.Vision, types);
                Assert.Contains(InterfaceTypeScanner.Scanner, types);
                Assert.DoesNotContain(InterfaceTypeCommon.Servo, types);
            }
        }

        [Fact]
        public void ConnectIsCancelledRefusedWhenConnectedAndRefusesAWrongPin()
        {
            // The model requires PIN 1234, set before the server starts.
            using (var harness = new DriverHarness(connect: false, setup: model => model.Pin = "1234"))
            {
                var wrongPin = (IConnectionParameterPin)harness.Sensor.CreateConnectionParameter(ConnectionParameterType.Pin);
                wrongPin.Pin = "9999";
                // A wrong PIN fails with an AuthorizationException that says a PIN is required,
                // and the sensor falls back to Disconnected.
                var e = Assert.Throws<AuthorizationException>(() => harness.Connect(wrongPin));
                Assert.True(e.PinRequired);
                Assert.Equal(ConnectionState.Disconnected, harness.Sensor.ConnectionState);

                var pin = (IConnectionParameterPin)harness.Sensor.CreateConnectionParameter(ConnectionParameterType.Pin);
                pin.Pin = "1234";
                Task connecting;
                // The link of the refused connect must be gone before the next one is awaited.
                Assert.True(DriverHarness.WaitFor(() => !harness.Server.Sessions.Any()));
                lock (harness.Model)
                {
                    // The instrument answers nothing while its model is held, so the connect
                    // waits in the handshake when it is cancelled.
                    connecting = Task.Run(() => harness.Connect(pin));
                    // The wait is ten seconds rather than the default five, for a session to
                    // appear once the connect task has started.
                    Assert.True(DriverHarness.WaitFor(() => harness.Server.Sessions.Any(), 10000));
                    // Cancelling while the lock is still held ensures that the instrument cannot
                    // finish the handshake first.
                    harness.Sensor.CancelConnect();
                }
                // Task.Wait wraps the failure in an AggregateException, and the inner exception
                // must be an SsiException; Wait is given ten seconds.
                Assert.IsAssignableFrom<SsiException>(Assert.Throws<AggregateException>(() => connecting.Wait(10000)).InnerException);
                Assert.Equal(ConnectionState.Disconnected, harness.Sensor.ConnectionState);

                // Once the lock is released, the same PIN connects normally.
                harness.Connect(pin);
                Assert.Equal(ConnectionState.Connected, harness.Sensor.ConnectionState);
                // A second connect is refused, and it leaves the existing connection in place.
                Assert.Throws<AlreadyConnectedException>(() => harness.Connect(pin));
                Assert.Equal(ConnectionState.Connected, harness.Sensor.ConnectionState);
            }
        }

        [Fact]
        public void EachListedDisconnectModeEndsTheSession()
        {
            using (var harness = new DriverHarness(connect: false))
            {
                // Ordering by a bool key puts false first, so Shutdown runs last; the default case
                // asserts that the model is not Off, which would fail after a Shutdown.
                foreach (var mode in harness.Sensor.ListSupportedDisconnectModes().OrderBy(mode => mode == DisconnectMode.Shutdown))
                {
                    // Each mode starts from a fresh connect.
                    harness.Connect();
                    harness.Sensor.Disconnect(mode);
                    lock (harness.Model)
                    {
                        switch (mode)
                        {
                            case DisconnectMode.Restart:
                                // The session stays; the next connect takes it up again.
                                Assert.Single(harness.Model.Clients);
                                break;
                            case DisconnectMode.ForceImmediately:
                                // Nothing is said to the instrument manager: its tasks run on.
                                Assert.True(harness.Model.RunningTasks.ContainsKey(ImTask.Tracking));
                                Assert.Empty(harness.Model.Clients);
                                break;
                            case DisconnectMode.Shutdown:
                                Assert.Equal(StateId.Off, harness.Model.State);
                                Assert.Empty(harness.Model.Clients);
                                break;
                            // The other modes end the session and stop every instrument task, but
                            // they leave the instrument on.
                            default:
                                Assert.NotEqual(StateId.Off, harness.Model.State);
                                Assert.Empty(harness.Model.RunningTasks);
                                Assert.Empty(harness.Model.Clients);
                                break;
                        }
                    }
                    // After Restart a new connect resumes the kept session, and idle angles read
                    // through it must match the model's horizontal angle to six decimals.
                    if (mode == DisconnectMode.Restart)
                    {
                        harness.Connect();
                        Assert.Equal(ConnectionState.Connected, harness.Sensor.ConnectionState);
                        Assert.Equal(harness.Model.HorizontalAngle, harness.Get<ISsiIdleAngles>().GetIdleAngles().HorizontalAngle, 6);
                        harness.Sensor.Disconnect();
                    }
                    // Whatever state a mode leaves behind, the sensor must no longer be Connected.
                    Assert.NotEqual(ConnectionState.Connected, harness.Sensor.ConnectionState);
                }
                // A plain Disconnect after the loop, which follows the Shutdown mode, must still
                // settle in Disconnected.
                harness.Sensor.Disconnect();
                Assert.Equal(ConnectionState.Disconnected, harness.Sensor.ConnectionState);
            }
        }

        [Fact]
        public void LinkLossDisconnectsOrWaitsForTheLinkAsTheBatteryTells()
        {
            using (var harness = new DriverHarness())
            {
                // With ButtonPowerOff at 5 %, losing the link is expected to end in a plain
                // Disconnected.
                SetBattery(harness, Flag.ButtonPowerOff, 5);
                // DropLinks is given a zero span here and 300 ms in the second case; only the
                // second case expects the driver to get back to Connected.
                harness.Server.DropLinks(TimeSpan.Zero);
                Assert.True(DriverHarness.WaitFor(() => harness.Sensor.ConnectionState == ConnectionState.Disconnected));
                // The second case needs a fresh connection.
                harness.Connect();

                // With Critical at 4 %, the driver is expected to pass through LowBattery and
                // return to Connected once the link is back.
                SetBattery(harness, Flag.Critical, 4);
                lock (harness.Model)
                {
                    // The instrument ends its status stream while it cannot be reached.
                    harness.Model.RunningTasks.Remove(ImTask.InstrumentStatus);
                }
                harness.Server.DropLinks(TimeSpan.FromMilliseconds(300));
                Assert.True(DriverHarness.WaitFor(() => harness.Sensor.ConnectionState == ConnectionState.LowBattery));
                Assert.True(DriverHarness.WaitFor(() => harness.Sensor.ConnectionState == ConnectionState.Connected));
                // Back on the link, the driver takes up what the instrument runs again.
                Assert.True(DriverHarness.WaitFor(() => { lock (harness.Model) { return harness.Model.RunningTasks.ContainsKey(ImTask.InstrumentStatus); } }));
                // Idle angles read after the reconnect must match the model, which shows that the
                // link is fully usable again.
                Assert.Equal(harness.Model.HorizontalAngle, harness.Get<ISsiIdleAngles>().GetIdleAngles().HorizontalAngle, 6);
            }
        }

        /// <summary>
        /// Changes the battery and waits until the driver has been told.
        /// </summary>
        private static void SetBattery(DriverHarness harness, Flag flag, byte percent)
        {
            // The battery fields are changed under the model's lock, like every other write to the
            // model.
            lock (harness.Model)
            {
                harness.Model.BatteryFlag = flag;
                harness.Model.BatteryLifePercent = percent;
            }
            // PowerChanged lets the instrument report the new battery state to the driver.
            harness.Instrument.PowerChanged();
            // Waiting until ISsiPower reports an internal battery at this level ensures that the
            // driver knows the new state before the caller drops the link.
            Assert.True(DriverHarness.WaitFor(() => harness.Get<ISsiPower>().GetPowerSources<IInternalBattery>().Any(battery => battery.Level == percent)));
        }
    }
}
