/*
 * Gives drivers a base for choosing the startup radio link: it fixes the reported interface type
 * and leaves listing, reading and setting the mode to the derived driver.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.StartupConfiguration;

namespace Brimeto.Ssi.DriverCommon.Interfaces.StartupConfiguration
{
    /// <summary>
    /// Base of an <see cref="ISsiStartupConfiguration"/> implementation.
    /// </summary>
    public abstract class SsiStartupConfigurationBase : ISsiStartupConfiguration
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Virtual, so a derived driver may report another interface type.
            get { return InterfaceTypeCommon.StartupConfiguration; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<StartupMode> ListSupportedStartupModes();

        /// <inheritdoc />
        public abstract StartupMode GetStartupMode();

        /// <inheritdoc />
        public abstract void SetStartupMode(StartupMode startupMode);
    }
}
