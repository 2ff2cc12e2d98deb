/*
 * Part of the stand-in for the instrument (see Program.cs): the power supply
 * and the batteries.
 */
using Brimeto.Core.Battery;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// External power, and the state of the main and the backup battery.
        /// </summary>
        public Ac AcLine { get; set; } = Ac.Offline;

        public Flag BatteryFlag { get; set; } = Flag.High;

        public byte BatteryLifePercent { get; set; } = 87;

        public float BatteryCurrent { get; set; } = -0.9f;

        public Flag BackupBatteryFlag { get; set; } = Flag.NoBattery;

        public byte BackupBatteryLifePercent { get; set; }

        public float BackupBatteryVoltage { get; set; }

        public BatteryStatus BatteryStatus()
        {
            return new BatteryStatus
            {
                AcLine = AcLine,
                BatteryFlag = BatteryFlag,
                BatteryLifePercent = BatteryLifePercent,
                BackupBatteryFlag = BackupBatteryFlag,
                BackupBatteryLifePercent = BackupBatteryLifePercent,
                BackupBatteryVoltage = BackupBatteryVoltage,
                BatteryCurrent = BatteryCurrent,
                BatteryAverageCurrent = BatteryCurrent,
            };
        }
    }

    /// <summary>
    /// The power supply: the battery status on request and PowerChanged events.
    /// </summary>
    internal sealed partial class Instrument
    {
        private void AddRulesPower()
        {
            On<BatteryStatus_Request>((call, request) =>
            {
                call.Reply(new BatteryStatus_Response(Model.BatteryStatus()));
            });
        }

        /// <summary>
        /// Tells every client that the power changed, after the model was changed.
        /// </summary>
        public void PowerChanged()
        {
            BatteryStatus status;
            lock (Model)
            {
                status = Model.BatteryStatus();
            }
            Broadcast(SupervisorAddress, new PowerChanged_Event(status));
        }
    }
}
