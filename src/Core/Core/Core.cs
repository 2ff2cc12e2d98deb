/*
 * Device type codes and the byte interface IDs that tell which interface a call or event belongs
 * to.
 */
namespace Brimeto.Core.Core
{
    internal enum DeviceType : byte
    {
        Test = 100,
        Supervisor = 255,
    };

    internal enum InterfaceId : byte
    {
        XnpInternal = 0x01,

        DeviceCommon = 0x02,
        FileTransfer = 0x10,

        Serial = 0x17,

        OneWireManagement = 0x18,

        Variables = 0x19,

        CommonDiagnostics = 0x20,

        Battery = 0x60,

        SupervisorManagement = 0xF8,

        BurstTest = 0xFA,

        CmdMgr = 0xFB,

        InstrumentConnect = 0xFC,

        WirelessNetworking = 0xFD,
        SupervisorDiagnostic = 0xFE,

        /// <summary>
        /// Takes its value from DeviceType.Supervisor, so both enums give 255 for the supervisor.
        /// </summary>
        Supervisor = (byte)DeviceType.Supervisor,
    }
}
