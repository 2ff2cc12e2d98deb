/*
 * Numeric codes for the battery interface: a byte function ID and event ID, a 32-bit flag set for
 * charge, heat and power-off conditions, and 32-bit AC-state and chemistry codes.
 */
using System;
using Brimeto.Core.Core;

namespace Brimeto.Core.Battery
{
    internal enum FunctionId : byte
    {
        BatteryStatus = 1,   
    }

    internal enum EventId : byte
    {
        PowerChanged = 1,
    }

    [Flags]
    internal enum Flag : uint
    {
        Low = 0x00000002,
        High = 0x00000001,
        Critical = 0x00000004,
        Charging = 0x00000008,
        NoBattery = 0x00000080,
        /// <summary>
        /// 0xFF covers every bit of the low byte, so a value equal to it also passes a bit test for
        /// Low, High, Critical, Charging and NoBattery.
        /// </summary>
        UnknownBatteryFlag = 0x000000FF,
        SystemHeatWarm = 0x00001000,
        SystemHeatCritical = 0x00002000,
        ButtonPowerOff = 0x00010000,
        SoftwarePowerOff = 0x00020000,
    }

    internal enum Ac : uint
    {
        Offline = 0x00000000,
        Online = 0x00000001,
        BackupPower = 0x00000002,
        UnknownAcPower = 0x000000FF,
    }

    internal enum Chemistry : uint
    {
        Alkaline = 0x00000001,
        Nicd = 0x00000002,
        Nimh = 0x00000003,
        Lion = 0x00000004,
        Lipoly = 0x00000005,
        Zincair = 0x00000006,
        UnknownBatteryChemistry = 0x000000FF,
    }
}
