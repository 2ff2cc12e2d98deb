/*
 * The host's part of the SDK and no more: it finds the class marked [SensorDriver] in the driver
 * library, hands it the application's licence, creates a sensor, connects over TCP to the host
 * and port on its command line, prints the sensor's identity and its supported interfaces, and
 * disconnects.
 *
 * No licence is issued to this example, so the driver's licence check refuses it; the example
 * says so and then goes on behind the check: it makes the driver object without running its
 * constructor and asks it for a sensor.
 *
 * usage: Example [HOST [PORT]]   (default 127.0.0.1 5555)
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.Interfaces.SensorProperties;

namespace Example
{
    /// <summary>
    /// The licence of the application. It holds the features that were issued to it; none was.
    /// </summary>
    internal sealed class ApplicationLicense : IApplicationLicense
    {
        private readonly string[] _features = new string[0];

        public bool IsFeatureLicensed(string featureName)
        {
            return _features.Contains(featureName);
        }
    }

    internal static class Program
    {
        private static int Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 5555;

            var library = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, "Brimeto.dll"));
            Type driverType = library.GetTypes().Single(type => type.GetCustomAttribute<SensorDriverAttribute>() != null);
            Console.WriteLine($"Driver: {driverType.FullName}");

            try
            {
                Activator.CreateInstance(driverType, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                    new object[] { new ApplicationLicense() }, CultureInfo.InvariantCulture);
                Console.WriteLine("The licence was accepted.");
            }
            catch (TargetInvocationException e) when (e.InnerException is FeatureNotLicensedException)
            {
                Console.WriteLine($"The licence was refused: {e.InnerException.Message}");
            }

            var driver = (DriverBase)RuntimeHelpers.GetUninitializedObject(driverType);
            var information = driver.DriverInformation;
            Console.WriteLine($"{information.DisplayName} {information.Version} ({information.UniqueId}), licence feature {information.LicenseName}");

            using (ISensor sensor = driver.CreateSensor())
            {
                foreach (var connectionType in sensor.ListSupportedConnectionTypes())
                {
                    Console.WriteLine($"Connection type {connectionType}: parameters {string.Join(", ", sensor.ListSupportedConnectionParameterTypes(connectionType))}");
                }
                Console.WriteLine($"Disconnect modes: {string.Join(", ", sensor.ListSupportedDisconnectModes())}");

                var ip = (IConnectionParameterIPSettings)sensor.CreateConnectionParameter(ConnectionParameterType.Ip);
                ip.Host = host;
                ip.Port = port;
                sensor.Connect(new ConnectionSettings(ConnectionType.Ethernet, ip));
                Console.WriteLine($"Connected to {host}:{port}: {sensor.ConnectionState}");

                var properties = sensor.GetInterface<ISsiSensorProperties>();
                foreach (var property in properties.ListSensorProperties())
                {
                    Console.WriteLine($"  {property}");
                }
                Console.WriteLine($"Interfaces: {string.Join(", ", sensor.ListSupportedInterfaceTypes())}");

                sensor.Disconnect();
                Console.WriteLine($"Disconnected: {sensor.ConnectionState}");
            }
            return 0;
        }
    }
}
