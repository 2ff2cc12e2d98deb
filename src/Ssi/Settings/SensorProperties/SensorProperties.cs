namespace Brimeto.Ssi.Interfaces.SensorProperties
{
    /// <summary>
    /// The firmware version of the sensor.
    /// </summary>
    public sealed class SensorFirmwareProperty : ISensorProperty
    {
        /// <inheritdoc />
        public string Value { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Firmware: " + Value;
        }
    }

    /// <summary>
    /// The model of the sensor.
    /// </summary>
    public sealed class SensorModelProperty : ISensorProperty
    {
        /// <inheritdoc />
        public string Value { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Model: " + Value;
        }
    }

    /// <summary>
    /// The name of the sensor.
    /// </summary>
    public sealed class SensorNameProperty : ISensorProperty
    {
        /// <inheritdoc />
        public string Value { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Name: " + Value;
        }
    }

    /// <summary>
    /// The serial number of the sensor.
    /// </summary>
    public sealed class SensorSerialNumberProperty : ISensorProperty
    {
        /// <inheritdoc />
        public string Value { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "Serial number: " + Value;
        }
    }
}
