/*
 * Builds the two sides of a driver test: an Instrument, whose model an optional setup may change
 * before InstrumentServer starts serving it, and a driver object made by GetUninitializedObject,
 * so no constructor or licence check runs, which then creates the sensor. The constructor
 * optionally connects at once. Settings builds Ethernet settings for loopback and Server.Port,
 * plus any extra parameters, and Connect and Get pass through to the sensor. Read and WaitFor give
 * locked reads of the model and polling with a timeout. Dispose disconnects if needed, then
 * disposes the sensor and then the server.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Stubs.Instrument;

namespace Brimeto.Tests
{
    /// <summary>
    /// Starts the driver as the example does (found by its [SensorDriver] attribute, made behind
    /// the licence check) and the instrument stand-in on a free loopback port.
    /// </summary>
    internal sealed class DriverHarness : IDisposable
    {
        public DriverHarness(bool connect = true, int udpPort = -1, Action<InstrumentModel> setup = null)
        {
            Instrument = new Instrument();
            // Setup runs before the server starts, so no client can see the model before it is
            // changed.
            setup?.Invoke(Instrument.Model);
            // The port argument is 0, and the port actually in use is read back later through
            // Server.Port.
            Server = new InstrumentServer(Instrument, 0, udpPort);
            Server.Start();
            Driver = (DriverBase)RuntimeHelpers.GetUninitializedObject(DriverType);
            Sensor = Driver.CreateSensor();
            if (connect)
            {
                Connect();
            }
        }

        public static Type DriverType
        {
            // Scans the DriverBase assembly for the one type marked SensorDriverAttribute; Single
            // throws if there are none or more than one, and the scan is repeated on every access.
            get { return typeof(DriverBase).Assembly.GetTypes().Single(type => type.GetCustomAttribute<SensorDriverAttribute>() != null); }
        }

        public Instrument Instrument { get; private set; }

        public InstrumentModel Model
        {
            get { return Instrument.Model; }
        }

        public InstrumentServer Server { get; private set; }

        public DriverBase Driver { get; private set; }

        public ISensor Sensor { get; private set; }

        public ConnectionSettings Settings(params IConnectionParameter[] more)
        {
            var ip = (IConnectionParameterIPSettings)Sensor.CreateConnectionParameter(ConnectionParameterType.Ip);
            ip.Host = "127.0.0.1";
            ip.Port = Server.Port;
            var settings = new ConnectionSettings(ConnectionType.Ethernet, ip);
            // Extra parameters such as a PIN are added after the IP parameter.
            foreach (var parameter in more)
            {
                settings.AddParameter(parameter);
            }
            return settings;
        }

        public void Connect(params IConnectionParameter[] more)
        {
            Sensor.Connect(Settings(more));
        }

        public T Get<T>() where T : ISsiInterface
        {
            return Sensor.GetInterface<T>();
        }

        /// <summary>
        /// Reads the stand-in's model under its lock, as the stand-in's own rules do.
        /// </summary>
        public T Read<T>(Func<InstrumentModel, T> read)
        {
            lock (Model)
            {
                return read(Model);
            }
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms until the condition holds or the time runs out; with the default
            // 5000 ms that is about 250 polls.
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Thread.Sleep(20);
            }
            // The condition is checked once more, so the result reflects the state at return even
            // if the last poll timed out.
            return condition();
        }

        public void Dispose()
        {
            try
            {
                // Disconnect is only attempted when the sensor is not already Disconnected.
                if (Sensor.ConnectionState != ConnectionState.Disconnected)
                {
                    Sensor.Disconnect();
                }
            }
            catch (SsiException)
            {
                // A test may leave the sensor in a state that refuses a clean disconnect.
            }
            // The sensor is disposed before the server that it talks to.
            Sensor.Dispose();
            Server.Dispose();
        }
    }
}
