namespace Brimeto.Ssi.Interfaces.Corrections
{
    /// <summary>
    /// Reads the instrument errors (correction values) the sensor applies to its observations.
    /// </summary>
    public interface ISsiCorrectionValues : ISsiInterface
    {
        /// <summary>
        /// Tells whether the sensor reports instrument errors of the given kind.
        /// </summary>
        /// <typeparam name="TInstrumentError">The kind of instrument error, for example
        /// <c>ITiltOffset</c>.</typeparam>
        bool IsSupported<TInstrumentError>() where TInstrumentError : IInstrumentError;

        /// <summary>
        /// Reads the instrument error of the given kind from the sensor.
        /// </summary>
        /// <typeparam name="TInstrumentError">The kind of instrument error, for example
        /// <c>ITiltOffset</c>.</typeparam>
        /// <returns>The instrument error, or the default value (null) if the kind is not
        /// supported.</returns>
        TInstrumentError GetError<TInstrumentError>() where TInstrumentError : IInstrumentError;
    }
}
