using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.Power
{
    /// <summary>
    /// Reports the power sources of the sensor and which one it runs on.
    /// </summary>
    public interface ISsiPower : ISsiInterface
    {
        /// <summary>
        /// Raised when the sensor reports its power status; the event carries the power source
        /// the sensor runs on.
        /// </summary>
        event EventHandler<PowerSourceEventArgs> CurrentPowerSourceChanged;

        /// <summary>
        /// Gets the power source the sensor runs on.
        /// </summary>
        IPowerSource CurrentPowerSource { get; }

        /// <summary>
        /// Lists the power sources of the given kind, for example <see cref="IInternalBattery"/>
        /// or <see cref="IExternalPower"/>; an empty sequence if the sensor has none.
        /// </summary>
        /// <typeparam name="TPowerSource">The kind of power source.</typeparam>
        IEnumerable<TPowerSource> GetPowerSources<TPowerSource>() where TPowerSource : IPowerSource;
    }
}
