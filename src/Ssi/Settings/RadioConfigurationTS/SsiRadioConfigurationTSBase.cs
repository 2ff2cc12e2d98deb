/*
 * Base for drivers of the total station's long-range radio. It fixes the reported interface type
 * and derives the support check from the driver's mode list. Creating, reading and writing
 * settings stay abstract.
 */
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.TotalStation.RadioConfigurationTS;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.RadioConfigurationTS
{
    /// <summary>
    /// Base of an <see cref="ISsiRadioConfigurationTS"/> implementation.
    /// </summary>
    public abstract class SsiRadioConfigurationTSBase : ISsiRadioConfigurationTS
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Overridable; the default comes from the total-station group.
            get { return InterfaceTypeTotalStation.RadioConfiguration; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<RadioMode> ListSupportedRadioModes();

        /// <inheritdoc />
        /// <remarks>Whether <see cref="ListSupportedRadioModes"/> holds the mode.</remarks>
        public bool IsSupported(RadioMode mode)
        {
            // Calls ListSupportedRadioModes on each check and scans the result with LINQ Contains,
            // so the answer always follows the driver's list. An empty list makes every mode
            // unsupported.
            return ListSupportedRadioModes().Contains(mode);
        }

        /// <inheritdoc />
        public abstract IRadioConfigurationTS CreateRadioConfiguration(RadioMode mode);

        /// <inheritdoc />
        public abstract IRadioConfigurationTS GetRadioConfiguration();

        /// <inheritdoc />
        public abstract void SetRadioConfiguration(IRadioConfigurationTS radioConfiguration);
    }
}
