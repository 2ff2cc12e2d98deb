using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.StartupConfiguration
{
    /// <summary>
    /// Chooses the radio link the sensor brings up when it starts.
    /// </summary>
    public interface ISsiStartupConfiguration : ISsiInterface
    {
        /// <summary>
        /// Lists the startup modes the sensor supports.
        /// </summary>
        IEnumerable<StartupMode> ListSupportedStartupModes();

        /// <summary>
        /// Gets the startup mode.
        /// </summary>
        StartupMode GetStartupMode();

        /// <summary>
        /// Sets the startup mode; it takes effect at the next start of the sensor.
        /// </summary>
        void SetStartupMode(StartupMode startupMode);
    }
}
