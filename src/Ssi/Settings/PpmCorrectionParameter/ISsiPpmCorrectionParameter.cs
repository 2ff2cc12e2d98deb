namespace Brimeto.Ssi.Interfaces
{
    /// <summary>
    /// Reports the constants of the distance meter that an application needs to compute its own
    /// atmospheric (ppm) correction.
    /// </summary>
    public interface ISsiPpmCorrectionParameter : ISsiInterface
    {
        /// <summary>
        /// Gets the carrier wavelength constant of the distance meter.
        /// </summary>
        double CarrierWaveLength { get; }

        /// <summary>
        /// Gets the refractive index constant of the distance meter.
        /// </summary>
        double RefractiveIndex { get; }
    }
}
