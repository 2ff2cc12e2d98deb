/*
 * Single-bit uint masks from 0x1 to 0x8000, one per Mx35 trace channel. They are distinct powers
 * of two, so OR-ing them gives a 16-bit channel selection.
 */
namespace Brimeto.Sally.Mx35
{
    internal enum TraceMasksMx35Channel : uint
    {
        DmaAlloc = 0x1,
        UsbDc = 0x2,
        UsbDriver = 0x4,
        XnpTraffic = 0x8,
        SpiDc = 0x10,
        XnpFi = 0x20,
        SyncTime = 0x40,
        Emmc = 0x80,
        VariableArea = 0x100,
        FileTransfer = 0x200,
        FpgaLoader = 0x400,
        FirmwareUpgrade = 0x800,
        PowerFail = 0x1000,
        DeviceState = 0x2000,
        PrintStartup = 0x4000,
        XnpDiagnostics = 0x8000,
    }
}
