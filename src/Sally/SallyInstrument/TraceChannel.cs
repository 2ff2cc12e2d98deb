/*
 * Uint trace channel numbers rather than single-bit masks; 0x3, for example, sets two bits. Values
 * run from 0x1 to 0x1B with gaps at 0x0A, 0x0E and 0x0F, and a separate block spans 0x3E9 to
 * 0x3EC, which is 1001 to 1004 in decimal.
 */
namespace Brimeto.Sally.SallyInstrument
{

    internal enum TraceChannel : uint
    {
        TraceThroughPutTestSupervisor = 0x1,
        TestTrace = 0x2,
        TrafficLogTrace = 0x3,
        SupervisorTrace = 0x4,
        Mx35Trace = 0x5,
        AngleTrace = 0x6,
        ServoTrace = 0x7,
        EdmTrace = 0x8,
        PcsTrace = 0x9,
        Stm32Trace = 0x0B,
        DeflectionTrace = 0x0C,
        ImTrace = 0x0D,
        CcbTrace = 0x10,
        DiagTrace = 0x11,
        TiltTrace = 0x12,
        Bf52Trace = 0x13,
        PlumTrace = 0x14,
        TrackerTrace = 0x15,
        LoadTrace = 0x16,
        EdmGwTrace = 0x17,
        FanControlServiceTrace = 0x18,
        LaserPointerManagerTrace = 0x19,
        CameraSensorsTrace = 0x1A,
        LinuxPlatformTrace = 0x1B,
        TestTraceChannel1 = 0x3E9,
        TestTraceChannel2 = 0x3EA,
        XnpStack = 0x3EB,
        QueueThread = 0x3EC,
    }
}
