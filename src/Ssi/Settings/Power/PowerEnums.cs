namespace Brimeto.Ssi.Interfaces.Power
{
    /// <summary>
    /// Whether a battery is being charged.
    /// </summary>
    public enum BatteryChargingState
    {
        /// <summary>No external power is present, so the battery cannot be charged.</summary>
        NoExternalPower = 0,

        /// <summary>The battery is not being charged.</summary>
        NotCharging = 1,

        /// <summary>The battery is being charged.</summary>
        Charging = 2,
    }

    /// <summary>
    /// Charge level class of a battery.
    /// </summary>
    public enum BatteryState
    {
        /// <summary>No battery is present, or its state is unknown.</summary>
        NoBattery = 0,

        /// <summary>The battery is sufficiently charged.</summary>
        Good = 1,

        /// <summary>The battery is low.</summary>
        Low = 2,

        /// <summary>The battery is almost empty.</summary>
        Critical = 3,
    }

    /// <summary>
    /// Whether an external power source is connected.
    /// </summary>
    public enum ExternalPowerState
    {
        /// <summary>No external power is connected.</summary>
        NotConnected = 0,

        /// <summary>External power is connected.</summary>
        Connected = 1,
    }
}
