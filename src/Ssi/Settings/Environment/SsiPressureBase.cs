using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.DriverCommon.Interfaces
{
    /// <summary>
    /// Base of an <see cref="ISsiPressure"/> implementation.
    /// </summary>
    public abstract class SsiPressureBase : ISsiPressure
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Pressure; }
        }

        /// <inheritdoc />
        public abstract double GetPressure();
    }

    /// <summary>
    /// Base of an <see cref="ISsiTemperature"/> implementation.
    /// </summary>
    public abstract class SsiTemperatureBase : ISsiTemperature
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Temperature; }
        }

        /// <inheritdoc />
        public abstract double GetTemperature();
    }
}
