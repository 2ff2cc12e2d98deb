using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.StatusLight
{
    /// <summary>
    /// Controls the status lights of the sensor.
    /// </summary>
    public interface ISsiStatusLight : ISsiInterface
    {
        /// <summary>
        /// Lists the status lights the sensor has.
        /// </summary>
        IEnumerable<StatusLightType> ListSupportedStatusLightTypes();

        /// <summary>
        /// Tells whether the sensor has the given status light.
        /// </summary>
        bool IsSupported(StatusLightType type);

        /// <summary>
        /// Creates a setting for the given light, with its supported states.
        /// </summary>
        IStatusLightConfiguration CreateStatusLightConfiguration(StatusLightType type);

        /// <summary>
        /// Gets the settings of the status lights.
        /// </summary>
        IEnumerable<IStatusLightConfiguration> GetStatusLightConfiguration();

        /// <summary>
        /// Applies the given settings, in order.
        /// </summary>
        void SetStatusLightConfiguration(IEnumerable<IStatusLightConfiguration> statusLightConfiguration);
    }
}
