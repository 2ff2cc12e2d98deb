/*
 * Supervisor management codes for setting the PIN and for reading the PIN/PUK status and values.
 */
namespace Brimeto.Core.SupervisorManagement
{
    internal enum PinPukStatus : byte
    {
        Invalid = 0x00,
        ServiceUnlocked = 0x01,
        Disabled = 0x02,
        Unlocked = 0x03,
        PinLocked = 0x04,
        PukLocked = 0x05,
    }

    internal enum FunctionId : byte
    {
        SetPin = 0x01,
        GetPinPukStatus = 0x02,
        GetPinPuk = 0x03,
    }
}
