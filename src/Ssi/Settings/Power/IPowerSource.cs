namespace Brimeto.Ssi.Interfaces.Power
{
    /// <summary>
    /// A source of power of the sensor.
    /// </summary>
    public interface IPowerSource
    {
        /// <summary>
        /// Gets the name of the power source, for example "Internal".
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// A battery built into or inserted in the sensor.
    /// </summary>
    public interface IInternalBattery : IPowerSource
    {
        /// <summary>
        /// Gets the charge of the battery, in percent (0 to 100).
        /// </summary>
        int Level { get; }

        /// <summary>
        /// Gets the charge level class of the battery.
        /// </summary>
        BatteryState State { get; }

        /// <summary>
        /// Gets whether the battery is being charged.
        /// </summary>
        BatteryChargingState ChargingState { get; }
    }

    /// <summary>
    /// An external power supply of the sensor.
    /// </summary>
    public interface IExternalPower : IPowerSource
    {
        /// <summary>
        /// Gets whether the external power is connected.
        /// </summary>
        ExternalPowerState State { get; }
    }
}
