/*
 * Keeps three power source objects (internal battery, backup battery and external power) in step
 * with battery status events from the instrument, and picks one of them as the current source. The
 * constructor creates them in an empty, disconnected state, makes the internal battery current and
 * subscribes to BatteryUpdated; Clean detaches that handler. Each event updates the sources,
 * re-evaluates the current source and raises the source-changed notification with the sensor as
 * sender. GetPowerSources returns these same instances, so callers see later updates without
 * asking again.
 */
using System.Collections.Generic;
using Brimeto.Core;
using Battery = Brimeto.Core.Battery;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Power;
using Brimeto.Ssi.Interfaces.Power;

namespace Brimeto.Ssi.Driver.XNPCommon.Implementation
{
    /// <summary>
    /// A class describing details about an XN's power system.
    /// </summary>
    /// <remarks>
    /// XN's power system has an internal battery, a backup battery and an external power source.
    /// </remarks>
    internal sealed class SsiPower : SsiPowerBase, ICleanable
    {
        /// <summary>
        /// These instances are changed in place by the event handler and are never replaced.
        /// </summary>
        private readonly InternalBattery _internalBattery;

        private readonly InternalBattery _backupBattery;

        private readonly ExternalPower _externalPower;

        private readonly SallnicusInstrument _instrument;

        private readonly SensorBase _sensor;

        public SsiPower(SallnicusInstrument instrument, SensorBase sensor)
        {
            _instrument = instrument;
            _sensor = sensor;

            // Level 0 and NoBattery until the first status event reports otherwise.
            _internalBattery = new InternalBattery("Internal", 0, BatteryChargingState.NoExternalPower, BatteryState.NoBattery);

            _backupBattery = new InternalBattery("Backup", 0, BatteryChargingState.NoExternalPower, BatteryState.NoBattery);

            _externalPower = new ExternalPower("External", ExternalPowerState.NotConnected);
            _instrument.BatteryUpdated += InstrumentOnBatteryUpdated;
            
            CurrentPowerSource = _internalBattery;
        }

        /// <summary>
        /// Checks run backup, then internal, then external, and each later match overwrites
        /// CurrentPowerSource. Connected external power therefore wins over a discharging internal
        /// battery, which wins over a backup battery with voltage. Example: backup voltage 3.7,
        /// internal current -0.2 and line Online gives external power. If no condition matches, the
        /// previous source stays, and the notification is still raised.
        /// </summary>
        private void InstrumentOnBatteryUpdated(object sender, BatteryStatusUpdateEventArgs e)
        {
            Battery.BatteryStatus instrumentBatteryStatus = e.Status;

            // A battery whose flag is NoBattery keeps its last level and states; they are not
            // reset.
            if (instrumentBatteryStatus.BackupBatteryFlag != Battery.Flag.NoBattery)
            {
                _backupBattery.Level = (int)instrumentBatteryStatus.BackupBatteryLifePercent;
                _backupBattery.State = MapToBatteryState(instrumentBatteryStatus.BackupBatteryFlag);
                _backupBattery.ChargingState = MapToChargingState(instrumentBatteryStatus.BackupBatteryFlag);

                if ((float)instrumentBatteryStatus.BackupBatteryVoltage > 0f)
                {
                    CurrentPowerSource = _backupBattery;
                }
            }

            if (instrumentBatteryStatus.BatteryFlag != Battery.Flag.NoBattery)
            {
                _internalBattery.Level = (int)instrumentBatteryStatus.BatteryLifePercent;
                _internalBattery.State = MapToBatteryState(instrumentBatteryStatus.BatteryFlag);
                _internalBattery.ChargingState = MapToChargingState(instrumentBatteryStatus.BatteryFlag);

                // A negative instantaneous or average current makes the internal battery current;
                // zero or positive current leaves the choice unchanged.
                if ((float)instrumentBatteryStatus.BatteryCurrent < 0f || (float)instrumentBatteryStatus.BatteryAverageCurrent < 0f)
                {
                    CurrentPowerSource = _internalBattery;
                }
            }

            // Any nonzero line state updates the external power state, but external power is only
            // taken as the current source when that state maps to Connected.
            if ((uint)instrumentBatteryStatus.AcLine != 0u)
            {
                _externalPower.State = MapToExternalPowerState(instrumentBatteryStatus.AcLine);

                if (_externalPower.State == ExternalPowerState.Connected)
                {
                    CurrentPowerSource = _externalPower;
                }
            }

            OnCurrentPowerSourceChanged(_sensor, new Interfaces.Power.PowerSourceEventArgs(CurrentPowerSource));
        }

        private static ExternalPowerState MapToExternalPowerState(Battery.Ac ac)
        {
            return (ac == Battery.Ac.Online) ? ExternalPowerState.Connected: ExternalPowerState.NotConnected;
        }

        /// <summary>
        /// Only Charging maps to Charging. The listed flags map to NotCharging, and any other flag
        /// value falls through to NoExternalPower.
        /// </summary>
        private static BatteryChargingState MapToChargingState(Battery.Flag flag)
        {
            switch (flag)
            {
                case Battery.Flag.Charging:
                    return BatteryChargingState.Charging;

                case Battery.Flag.High:
                case Battery.Flag.Low:
                case Battery.Flag.Critical:
                case Battery.Flag.NoBattery:
                case Battery.Flag.UnknownBatteryFlag:
                    return BatteryChargingState.NotCharging;

                default:
                    return BatteryChargingState.NoExternalPower;
            }
        }

        /// <summary>
        /// High and Charging both count as Good; unknown and unlisted values read as NoBattery.
        /// </summary>
        private static BatteryState MapToBatteryState(Battery.Flag flag)
        {
            switch (flag)
            {
                case Battery.Flag.High:
                case Battery.Flag.Charging:
                    return BatteryState.Good;

                case Battery.Flag.Low:
                    return BatteryState.Low;

                case Battery.Flag.Critical:
                    return BatteryState.Critical;

                case Battery.Flag.NoBattery:
                case Battery.Flag.UnknownBatteryFlag:
                    return BatteryState.NoBattery;

                default:
                    return BatteryState.NoBattery;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<TPowerSource> GetPowerSources<TPowerSource>()
        {
            // The type argument must be exactly IInternalBattery or IExternalPower; any other
            // type, including a base interface, yields an empty sequence. Batteries come internal
            // first, then backup.
            if (typeof(TPowerSource) == typeof(IInternalBattery))
            {
                yield return (TPowerSource)(object)_internalBattery;
                yield return (TPowerSource)(object)_backupBattery;
                yield break;
            }

            if (typeof(TPowerSource) == typeof(IExternalPower))
            {
                yield return (TPowerSource)(object)_externalPower;
            }
        }

        /// <summary>
        /// Removes the BatteryUpdated subscription, so the instrument's event no longer references
        /// or updates this object. The sources keep their last values.
        /// </summary>
        public void Clean()
        {
            _instrument.BatteryUpdated -= InstrumentOnBatteryUpdated;
        }
    }
}
