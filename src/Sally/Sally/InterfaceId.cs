/*
 * Byte interface identifiers, all explicit. Values 1 to 56 mostly run consecutively but skip 6, 7,
 * 9, 10, 13 and 28 to 31. Battery stands alone at 96, and a top block spans 248 to 255 without
 * 249.
 */
namespace Brimeto.Sally.Sally
{

    internal enum InterfaceId : byte
    {
        XnpInternal = 1,
        DeviceCommon = 2,
        Pcs = 3,
        Tilt = 4,
        Tracker = 5,
        /// <summary>
        /// DataTransfer jumps to 8 and Edm to 11, so an identifier is not its position in the list.
        /// </summary>
        DataTransfer = 8,
        Edm = 11,
        AngleTest = 12,
        InstrumentManager = 14,
        PcsTest = 15,
        FileTransfer = 16, //for backward compatiblity with mx35
        Deflection = 17,
        DeflectionTest = 18,
        Stm32 = 19,
        ServoTest = 20,
        EdmTest = 21,
        ServoFocus = 22,
        Serial = 23,
        OneWireManagement = 24,
        Variables = 25, // to be used instead of FileTransfer
        DiagnosticManager = 26,
        CameraS = 27,
        CommonDiagnostics = 32,
        Bf52 = 33,
        TrackerTest = 34,
        GenericFirmwareUpdate = 35,
        PcsService = 36,
        ImDebug = 37,
        CoordTransform = 38,
        CameraSTest = 39,
        CtcPcaTest = 40,
        DeflectionService = 41,
        GenericDevice = 42,
        TsmcTest = 43,
        EdmService = 44,
        TrackerService = 45,
        Mx35Service = 46,
        Mx35Test = 47,
        InstrumentManagerService = 48,
        Panorama = 49,
        Mx35 = 50,
        CameraDeveloper = 51,
        ServoFocusService = 52,
        CameraSInternal = 53,
        CameraUserCalibration = 54,
        LaserPointerInternal = 55,
        FanControlService = 56,

        Battery = 96,
        SupervisorManagement = 248,
        BurstTest = 250,
        CmdMgr = 251,
        InstrumentConnect = 252,
        WirelessNetworking = 253,
        SupervisorDiagnostic = 254,
        /// <summary>
        /// 255 is the byte maximum and equals the value DeviceType gives its own Supervisor member.
        /// </summary>
        Supervisor = 255, //old Supervisor interface                                            
    }
}
