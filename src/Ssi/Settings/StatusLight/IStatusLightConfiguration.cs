using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.StatusLight
{
    /// <summary>
    /// Setting of one status light.
    /// </summary>
    public interface IStatusLightConfiguration
    {
        /// <summary>
        /// Gets the light this setting is for.
        /// </summary>
        StatusLightType LightType { get; }

        /// <summary>
        /// Gets the priority of this setting against other users of the light; higher wins.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Gets the states the light supports.
        /// </summary>
        IEnumerable<StatusLightState> SupportedStates { get; }

        /// <summary>
        /// Gets or sets the state of the light.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">The light does not support the
        /// state.</exception>
        StatusLightState LightState { get; set; }
    }
}
