using Brimeto.Ssi.Interfaces.Corrections;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Corrections
{
    /// <summary>
    /// Base of an <see cref="ISsiCorrectionValues"/> implementation; the driver decides which
    /// kinds of instrument error it supports and reads them.
    /// </summary>
    public abstract class SsiCorrectionValuesBase : ISsiCorrectionValues
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.CorrectionValues; }
        }

        /// <inheritdoc />
        public abstract bool IsSupported<TInstrumentError>() where TInstrumentError : IInstrumentError;

        /// <inheritdoc />
        public abstract TInstrumentError GetError<TInstrumentError>() where TInstrumentError : IInstrumentError;
    }
}
