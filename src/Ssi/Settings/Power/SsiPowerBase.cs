using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Power
{
    /// <summary>
    /// Base of an <see cref="ISsiPower"/> implementation: keeps the current power source and
    /// raises <see cref="CurrentPowerSourceChanged"/>; the driver lists the power sources.
    /// </summary>
    public abstract class SsiPowerBase : ISsiPower
    {
        private readonly object _lock = new object();

        private IPowerSource _currentPowerSource;

        /// <inheritdoc />
        public event EventHandler<PowerSourceEventArgs> CurrentPowerSourceChanged;

        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Power; }
        }

        /// <inheritdoc />
        /// <remarks>
        /// Setting the value does not raise <see cref="CurrentPowerSourceChanged"/>; the driver
        /// calls <see cref="OnCurrentPowerSourceChanged"/> when it has a complete status.
        /// </remarks>
        public IPowerSource CurrentPowerSource
        {
            get
            {
                lock (_lock)
                {
                    return _currentPowerSource;
                }
            }
            protected set
            {
                lock (_lock)
                {
                    _currentPowerSource = value;
                }
            }
        }

        /// <inheritdoc />
        public abstract IEnumerable<TPowerSource> GetPowerSources<TPowerSource>() where TPowerSource : IPowerSource;

        /// <summary>
        /// Raises <see cref="CurrentPowerSourceChanged"/>.
        /// </summary>
        /// <param name="sender">The object reported as the sender, usually the sensor.</param>
        /// <param name="e">The power source the sensor runs on.</param>
        protected virtual void OnCurrentPowerSourceChanged(object sender, PowerSourceEventArgs e)
        {
            CurrentPowerSourceChanged?.Invoke(sender ?? this, e);
        }
    }
}
