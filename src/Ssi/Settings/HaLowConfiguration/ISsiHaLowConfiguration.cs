using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.HaLowConfiguration
{
    /// <summary>
    /// Reads and changes the settings of the sensor's HaLow (long-range Wi-Fi) access point.
    /// </summary>
    public interface ISsiHaLowConfiguration : ISsiInterface
    {
        /// <summary>
        /// Lists the kinds of parameter that can be changed on this sensor.
        /// </summary>
        IEnumerable<HaLowParameterType> ListSupportedHaLowParameterTypes();

        /// <summary>
        /// Creates a parameter of the given kind with the sensor's choices and default values.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The kind is not supported.</exception>
        IHaLowParameter CreateHaLowParameter(HaLowParameterType parameterType);

        /// <summary>
        /// Reads the HaLow settings from the sensor.
        /// </summary>
        HaLowSettings GetHaLowSettings();

        /// <summary>
        /// Writes the supported parameters of the given settings to the sensor.
        /// </summary>
        void SetHaLowSettings(HaLowSettings settings);
    }
}
