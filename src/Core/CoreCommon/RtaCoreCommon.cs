/*
 * Core-level codes: hardware error bytes, trace channels with their masks and trace codes, the
 * numeric intervals that group capability IDs by kind, and the capability IDs themselves. Every
 * CapabilityId value defined here lies inside one of the CapabilityRanges intervals.
 */
using Brimeto.Core.Core;

namespace Brimeto.Core.CoreCommon
{
    internal enum HwErrorCode : byte
    {
        None = 0x00,
        Failed = 0x01,
        Flash = 0x02,
        Ram = 0x03,
        I2c = 0x04,
    }

    internal enum TraceChannel : uint
    {
        TraceThroughPutTestSupervisor = 1,

        TestTrace = 0x02,
        TrafficLogTrace = 0x03,
        SupervisorTrace = 0x04,

        LoadTrace = 22,

        /// <summary>
        /// 0x3E9 through 0x3EC are 1001 through 1004, set apart from the low channels 1 to 4 and
        /// 22.
        /// </summary>
        TestTraceChannel1 = 0x3E9,
        TestTraceChannel2 = 0x3EA,
        XnpStack = 0x3EB,
        QueueThread = 0x3EC,
    }

    /// <summary>
    /// Single-bit values 0x01, 0x02 and 0x10 that can be ORed into one mask; without a Flags
    /// attribute a combined value prints as a number rather than as names.
    /// </summary>
    internal enum TraceMaskXnpStack : uint
    {
        LowLevelErrorMask = 0x00000001,
        LogicalErrorMask = 0x00000002,
        Debug = 0x00000010,
    }

    /// <summary>
    /// Plain sequential codes 1 to 5, not bit masks.
    /// </summary>
    internal enum TraceCodesXnpStack : uint
    {
        WrongAddress = 0x00000001,
        WrongCounter = 0x00000002,
        WrongCheckSum = 0x00000003,
        WrongDataLenght = 0x00000004,
        WrongMessageType = 0x00000005,
    }

    internal enum TraceMask : uint
    {
        TestTraceMaskBit0 = 0x00000001,
        TestTraceMaskBit1 = 0x00000002,
    }

    internal enum TraceCodeTestTrace : uint
    {
        DeviceCommonTu32 = 5,
        DeviceCommonTestTStringA = 10,
        DeviceCommonTestTBool = 100,
    }

    internal enum CapabilityRanges : uint
    {
        /// <summary>
        /// Start and End values are themselves used as capability IDs (7016, 7099, 10000, 10010,
        /// 50000, 5999), so each interval includes both ends; 3000–4999 and 8000–9999 belong to no
        /// interval.
        /// </summary>
        DeviceStart = 1,

        DeviceEnd = 999,

        /// <summary>
        /// Interval start for common hardware capabilities.
        /// </summary>
        HardwareStart = 1000,

        HardwareEnd = 2999,

        /// <summary>
        /// Interval start for common 'functional' capabilities.
        /// </summary>
        FunctionStart = 5000,

        /// <summary>
        /// 5900 to FunctionEnd 5999 is the core part of the functional interval; FuncHalow 5994
        /// through FuncHeatNormal 5999 lie there.
        /// </summary>
        FuncCoreStart = 5900,

        FunctionEnd = 5999,

        /// <summary>
        /// FuncAbstractSummerySupervisor 6000 and FuncAbstractVariableAreaSupervisor 6001 fall in
        /// this interval despite their Func prefix.
        /// </summary>
        AbstractStart = 6000,

        AbstractCoreEnd = 6050,

        AbstractEnd = 6999,

        MainStart = 7000,

        /// <summary>
        /// The Main core, 7016 to 7099, runs exactly from MainOperationalSummary to MainWifiAp.
        /// </summary>
        MainCoreStart = 7016,

        MainCoreEnd = 7099,

        MainEnd = 7999,

        OptionsStart = 10000,

        OptionsCoreEnd = 10010,

        OptionsEnd = 10200,

        InternalsStart = 50000,

        InternalsCoreEnd = 50100,

        InternalsEnd = 50999,
    }

    /// <summary>
    /// Stored as ushort, whose maximum 65535 is above InternalsEnd 50999, so every range bound
    /// fits; comparing with the uint-based CapabilityRanges needs a cast.
    /// </summary>
    internal enum CapabilityId : ushort
    {
        DevTestDevice = 1,
        HwSimulated = 1031,
        FuncFwUpdateMaster = 5024,
        FuncFwUpdaterDevice = 5025,
        FuncSession = 5027,
        FuncMaintenanceService = 5028,
        FuncOperationalSummary = 5030,
        FuncSimulated = 5031,
        FuncAllMountedDevices = 5032,
        FuncRtc = 5061,
        FuncWiFi = 5062,
        FuncLongRangeRadio = 5063,
        FuncOneWireCache = 5064,
        FuncHalow = 5994,
        FuncOneWireBusI2c = 5995,
        FuncWifiInfraAp = 5996,
        FuncOneWireBus = 5997,
        FuncHeatInWorkingRange = 5998,
        FuncHeatNormal = 5999,
        FuncAbstractSummerySupervisor = 6000,
        FuncAbstractVariableAreaSupervisor = 6001,

        MainOperationalSummary = 7016,
        MainWiFi = 7017,
        MainLongRangeRadio = 7018,
        MainSystemVerified = 7019,
        MainRadioCfgFromTim = 7092,
        MainWlanSetApKey = 7093,
        MainHalowAp = 7094,
        MainHardwareWarranty = 7095,
        MainWifiApSetChannel = 7096,
        MainWifiApWpa2 = 7097,
        MainMaintenanceServiceDate = 7098,
        MainWifiAp = 7099,

        OptServiceDefault = 10000,
        OptWiFi = 10001,
        OptLongRangeRadio = 10002,
        OptBluetooth = 10003,
        OptHalow = 10004,
        OptCoreReserv5 = 10005,
        OptCoreReserv6 = 10006,
        OptCoreReserv7 = 10007,
        OptCoreReserv8 = 10008,
        OptCoreReserv9 = 10009,
        OptCoreReserv10 = 10010,

        InterStandbyStateSupported = 50000,
        InterUpdateStateSupported = 50001,
        InterPrepareStateChangeSupported = 50002,
        InterServiceLog = 50003,
        InterContainsOneWireCache = 50004,
        InterAllowUserRegistration = 50005,
        InterHeatInWorkingRange = 50006,
        InterHeatNormal = 50007,
        InterSeparateRtcUtcSetArgument = 50008,
    };
}
