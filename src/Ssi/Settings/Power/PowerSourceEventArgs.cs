using System;

namespace Brimeto.Ssi.Interfaces.Power
{
    /// <summary>
    /// Carries the power source of <see cref="ISsiPower.CurrentPowerSourceChanged"/>.
    /// </summary>
    public class PowerSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerSourceEventArgs"/> class.
        /// </summary>
        /// <param name="powerSource">The power source the sensor runs on.</param>
        public PowerSourceEventArgs(IPowerSource powerSource)
        {
            PowerSource = powerSource;
        }

        /// <summary>
        /// Gets the power source the sensor runs on.
        /// </summary>
        public IPowerSource PowerSource { get; }
    }
}
