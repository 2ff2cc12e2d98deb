/*
 * Gives drivers a common base for configuring the HaLow access point. It fixes the interface type
 * it reports and leaves listing parameter kinds, creating parameters, and reading and writing
 * settings to the derived driver class.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.HaLowConfiguration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.HaLowConfiguration
{
    /// <summary>
    /// Base of an <see cref="ISsiHaLowConfiguration"/> implementation.
    /// </summary>
    public abstract class SsiHaLowConfigurationBase : ISsiHaLowConfiguration
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Virtual, so a driver can report another type; the default comes from the common
            // group.
            get { return InterfaceTypeCommon.HaLowConfiguration; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<HaLowParameterType> ListSupportedHaLowParameterTypes();

        /// <inheritdoc />
        public abstract IHaLowParameter CreateHaLowParameter(HaLowParameterType parameterType);

        /// <inheritdoc />
        public abstract HaLowSettings GetHaLowSettings();

        /// <inheritdoc />
        public abstract void SetHaLowSettings(HaLowSettings settings);
    }
}
