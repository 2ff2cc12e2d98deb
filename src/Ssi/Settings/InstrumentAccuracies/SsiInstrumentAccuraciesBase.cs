/*
 * Base for drivers that report stated accuracy per profile. It fixes the reported interface type
 * and leaves lookup, listing and the support check abstract. Unlike the radio base, IsSupported is
 * not derived from the list here, so a driver implements both.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.InstrumentAccuracies;

namespace Brimeto.Ssi.DriverCommon.Interfaces.InstrumentAccuracies
{
    /// <summary>
    /// Base of an <see cref="ISsiInstrumentAccuracies"/> implementation.
    /// </summary>
    public abstract class SsiInstrumentAccuraciesBase : ISsiInstrumentAccuracies
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Overridable; the default comes from the common group.
            get { return InterfaceTypeCommon.InstrumentAccuracies; }
        }

        /// <inheritdoc />
        public abstract IInstrumentAccuracy GetAccuracy();

        /// <inheritdoc />
        public abstract IInstrumentAccuracy GetAccuracyFromProfile(InstrumentAccuracyProfile profile);

        /// <inheritdoc />
        public abstract IEnumerable<InstrumentAccuracyProfile> ListSupportedProfile();

        /// <inheritdoc />
        public abstract bool IsSupported(InstrumentAccuracyProfile profile);
    }
}
