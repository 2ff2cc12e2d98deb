namespace Brimeto.Ssi.Interfaces
{
    /// <summary>
    /// Reads the air pressure measured by the sensor.
    /// </summary>
    public interface ISsiPressure : ISsiInterface
    {
        /// <summary>
        /// Gets the air pressure, in millibar (hectopascal).
        /// </summary>
        double GetPressure();
    }

    /// <summary>
    /// Reads the temperature measured by the sensor.
    /// </summary>
    public interface ISsiTemperature : ISsiInterface
    {
        /// <summary>
        /// Gets the temperature, in degrees Celsius.
        /// </summary>
        double GetTemperature();
    }
}
