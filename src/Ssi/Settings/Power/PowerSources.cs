using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Power
{
    /// <summary>
    /// A battery of the sensor; the driver updates its values in place as the sensor reports them.
    /// </summary>
    public class InternalBattery : IInternalBattery
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InternalBattery"/> class.
        /// </summary>
        /// <param name="name">Name of the battery.</param>
        /// <param name="level">Charge in percent (0 to 100).</param>
        /// <param name="chargingState">Whether the battery is being charged.</param>
        /// <param name="state">Charge level class of the battery.</param>
        public InternalBattery(string name, int level, BatteryChargingState chargingState, BatteryState state)
        {
            Name = name ?? string.Empty;
            Level = level;
            ChargingState = chargingState;
            State = state;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public int Level { get; set; }

        /// <inheritdoc />
        public BatteryState State { get; set; }

        /// <inheritdoc />
        public BatteryChargingState ChargingState { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0}: {1}% {2} {3}", Name, Level, State, ChargingState);
        }
    }

    /// <summary>
    /// An external power supply of the sensor; the driver updates its state in place.
    /// </summary>
    public class ExternalPower : IExternalPower
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalPower"/> class.
        /// </summary>
        /// <param name="name">Name of the power supply.</param>
        /// <param name="state">Whether it is connected.</param>
        public ExternalPower(string name, ExternalPowerState state)
        {
            Name = name ?? string.Empty;
            State = state;
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public ExternalPowerState State { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("{0}: {1}", Name, State);
        }
    }
}
