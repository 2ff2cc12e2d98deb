/*
 * Base for drivers that report the distance meter's carrier wavelength and refractive index
 * constants. Both stay abstract for the driver to supply; only the interface type is fixed here.
 */
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.DriverCommon.Interfaces
{
    /// <summary>
    /// Base of an <see cref="ISsiPpmCorrectionParameter"/> implementation.
    /// </summary>
    public abstract class SsiPpmCorrectionParameterBase : ISsiPpmCorrectionParameter
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            // Taken from the total-station group.
            get { return InterfaceTypeTotalStation.PpmCorrectionParameter; }
        }

        /// <inheritdoc />
        public abstract double CarrierWaveLength { get; }

        /// <inheritdoc />
        public abstract double RefractiveIndex { get; }
    }
}
