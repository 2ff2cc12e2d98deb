using System.Linq;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.SensorProperties;
using Xunit;

namespace Brimeto.Tests
{
    /// <summary>
    /// The driver's start: connecting to the instrument stand-in and disconnecting.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void ConnectRunsTheWholeSequenceAndBuildsTheInterfaces()
        {
            using (var harness = new DriverHarness())
            {
                Assert.Equal(ConnectionState.Connected, harness.Sensor.ConnectionState);
                var types = harness.Sensor.ListSupportedInterfaceTypes().ToList();
                Assert.Contains(InterfaceTypeTotalStation.Measurement, types);
                Assert.Contains(InterfaceTypeVision.Vision, types);
                Assert.Contains(InterfaceTypeScanner.Scanner, types);
                var serial = harness.Get<ISsiSensorProperties>().GetSensorProperty<SensorSerialNumberProperty>();
                Assert.Equal("1234567", serial.Value);
                harness.Sensor.Disconnect();
                Assert.Equal(ConnectionState.Disconnected, harness.Sensor.ConnectionState);
            }
        }
    }
}
