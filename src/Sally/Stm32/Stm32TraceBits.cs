/*
 * Single-bit uint masks from 0x1 to 0x200, one per trace source. OR-ing them gives a ten-bit
 * selection.
 */
namespace Brimeto.Sally.Stm32
{
    internal enum Stm32TraceBits : uint
    {
        Startup = 0x00000001,
        Runtime = 0x00000002,
        RtxTaskManagement = 0x00000004,
        UsbDevice = 0x00000008,
        UsbHost = 0x00000010,
        XnpStack = 0x00000020,
        XnpRouter = 0x00000040,
        Device = 0x00000080,
        Ui = 0x00000100,
        VariableArea = 0x00000200,
    }
}
