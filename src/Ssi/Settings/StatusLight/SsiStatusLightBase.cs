/*
 * Gives drivers a base for the status lights: the derived driver lists its lights and builds,
 * reads and applies their settings, and the base answers support queries from that list.
 */
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.StatusLight;

namespace Brimeto.Ssi.DriverCommon.Interfaces.StatusLight
{
    /// <summary>
    /// Base of an <see cref="ISsiStatusLight"/> implementation.
    /// </summary>
    public abstract class SsiStatusLightBase : ISsiStatusLight
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Virtual, so a derived driver may report another interface type.
            get { return InterfaceTypeCommon.StatusLight; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<StatusLightType> ListSupportedStatusLightTypes();

        /// <inheritdoc />
        /// <remarks>Whether <see cref="ListSupportedStatusLightTypes"/> holds the type.</remarks>
        public bool IsSupported(StatusLightType type)
        {
            // Calls ListSupportedStatusLightTypes on each query, so the answer follows what the
            // driver lists at that moment; an empty list makes every type unsupported.
            return ListSupportedStatusLightTypes().Contains(type);
        }

        /// <inheritdoc />
        public abstract IStatusLightConfiguration CreateStatusLightConfiguration(StatusLightType type);

        /// <inheritdoc />
        public abstract IEnumerable<IStatusLightConfiguration> GetStatusLightConfiguration();

        /// <inheritdoc />
        public abstract void SetStatusLightConfiguration(IEnumerable<IStatusLightConfiguration> statusLightConfiguration);
    }
}
