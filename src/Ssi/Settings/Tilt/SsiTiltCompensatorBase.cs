/*
 * Gives drivers a base for switching the tilt compensator: it fixes the reported interface type
 * and leaves reading, enabling and disabling the compensator to the derived driver.
 */
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Tilt
{
    /// <summary>
    /// Base of an <see cref="ISsiTiltCompensator"/> implementation.
    /// </summary>
    public abstract class SsiTiltCompensatorBase : ISsiTiltCompensator
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Taken from InterfaceTypeTotalStation, unlike the other settings bases, which use
            // InterfaceTypeCommon.
            get { return InterfaceTypeTotalStation.TiltCompensator; }
        }

        /// <inheritdoc />
        public abstract bool IsCompensatorEnabled { get; }

        /// <inheritdoc />
        public abstract void EnableCompensator();

        /// <inheritdoc />
        public abstract void DisableCompensator();
    }
}
