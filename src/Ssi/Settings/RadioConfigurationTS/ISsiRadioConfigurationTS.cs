using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS
{
    /// <summary>
    /// Reads and sets the channel and network id of the total station's long-range radio.
    /// </summary>
    public interface ISsiRadioConfigurationTS : ISsiInterface
    {
        /// <summary>
        /// Lists the radio modes the sensor supports.
        /// </summary>
        IEnumerable<RadioMode> ListSupportedRadioModes();

        /// <summary>
        /// Tells whether the sensor supports the given radio mode.
        /// </summary>
        bool IsSupported(RadioMode mode);

        /// <summary>
        /// Creates settings for the given mode, with its allowed ranges and default values.
        /// </summary>
        IRadioConfigurationTS CreateRadioConfiguration(RadioMode mode);

        /// <summary>
        /// Reads the radio settings from the sensor.
        /// </summary>
        IRadioConfigurationTS GetRadioConfiguration();

        /// <summary>
        /// Writes the radio settings to the sensor.
        /// </summary>
        void SetRadioConfiguration(IRadioConfigurationTS radioConfiguration);
    }
}
