/*
 * Byte device type codes with explicit, non-contiguous values. Supervisor takes 255, the largest
 * value a byte holds, and Test sits apart at 0x64.
 */
namespace Brimeto.Sally.Sally
{
    internal enum DeviceType : byte
    {
        Pcs = 0x03,
        Edm = 0x05,
        InstrumentManager = 0x10,
        Tilt = 0x11,
        Deflection = 0x12,
        DeflectionLoader = 0x13,
        DiagnosticManager = 0x14,
        Tracker = 0x15,
        TrackerLoader = 0x16,
        Ccb_Camera = 0x17,
        Plummet_Camera = 0x18,
        ImDebugImpl = 0x19,
        CoordTransformImpl = 0x1A,
        Test = 0x64,
        Supervisor = 255,
    }
}
