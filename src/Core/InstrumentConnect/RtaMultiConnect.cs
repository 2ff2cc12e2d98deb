/*
 * Codes for preparing an instrument connection: one function, its completion event and the byte
 * status of a prepare.
 */
namespace Brimeto.Core.InstrumentConnect
{
    internal enum FunctionId : byte
    {
        Prepare = 0x01,
    }

    internal enum EventId : byte
    {
        PrepareComplete = 0x01,
    }

    internal enum PrepareStatus : byte
    {       
        None = 0x00,
        Ok = 0x01,
        AnotherSessionInUse = 0x02,
        InProgress = 0x03,
        MissingDevice = 0x04,
        /// <summary>
        /// Jumps from 0x04 to 0x08, leaving 0x05 to 0x07 unused.
        /// </summary>
        DeviceRegistrationFailed = 0x08,
        Unknown = 0xFF,
    }
}
