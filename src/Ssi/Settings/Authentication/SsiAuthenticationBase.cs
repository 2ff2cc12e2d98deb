/*
 * Abstract base that tags a driver's PIN and PUK access with the common authentication interface
 * type and leaves setting the PIN and reading the PIN and PUK to each driver.
 */
using Brimeto.Ssi.Interfaces.Authentication;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Authentication
{
    /// <summary>
    /// Base of an <see cref="ISsiAuthentication"/> implementation.
    /// </summary>
    public abstract class SsiAuthenticationBase : ISsiAuthentication
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Derived drivers may override this virtual getter to report another interface type.
            get { return InterfaceTypeCommon.Authentication; }
        }

        /// <inheritdoc />
        public abstract void SetAuthenticationPin(string pin);

        /// <inheritdoc />
        public abstract string GetAuthenticationPin();

        /// <inheritdoc />
        public abstract string GetAuthenticationPuk();
    }
}
