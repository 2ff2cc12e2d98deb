/*
 * Ushort capability identifiers, grouped into numeric ranges by name prefix: devices from 1,
 * cameras at 152 and 153, hardware from 1001, functions from 5001, main entries from 7001, options
 * from 10000 and instrument-mode entries from 50000. A member with no initializer takes the
 * previous value plus one. Inserting a member inside a run therefore shifts every later value in
 * that run until the next explicit value. All values stay below the ushort maximum of 65535.
 */
namespace Brimeto.Sally.SallyInstrument
{

    internal enum CapabilityId : ushort
    {
        /// <summary>
        /// The implicit run gives DevPcs 2 through DevPrismDeflection 8. DevTracker restarts at 11,
        /// leaving 9 and 10 unassigned, so DevDiag is 13.
        /// </summary>
        DevTestDevice = 1,
        DevPcs,
        DevEdm,
        DevCameraControlCircuit,    //Not used
        DevCcb,
        DevIm,
        DevTilt,
        DevPrismDeflection,
        DevTracker = 11,
        DevPlummet,
        DevDiag,

        /// <summary>
        /// Camera1 and Camera2 are the only values between the device run and the hardware range.
        /// </summary>
        Camera1 = 152,
        Camera2 = 153,
        
        /// <summary>
        /// HwImc to HwPlc take 1001 to 1003. HwBwc restarts at 1005, leaving 1004 free, and the run
        /// then counts up to HwRbh at 1042.
        /// </summary>
        HwImc = 1001,
        HwTilt,
        HwPlc,  //Not used
        HwBwc = 1005,
        HwCsbCameraPlum,
        HwSrx,
        HwFat,
        HwX35Edm,
        HwX35Pcs,
        HwGwi,
        HwPcs,
        HwSmsbVertical,
        HwSmsbHorizontal,
        HwAcb1,                         //Not used
        HwAcb2,                         //Not used
        HwPfc,                          //Not used
        HwSlr,                          //Not used
        HwCtc,
        HwCtl,
        HwCtr,
        HwCcb,
        HwCsbPanorama,
        HwCsbOverview,
        HwCsbMeasure,
        HwCsbTele,
        HwServoFocus,
        HwLaserPointer,
        HwDpc,
        HwDps,
        HwSimulated,                    //Not used 
        HwRfe,
        HwTrackerFlipArm,
        HwBrs,
        HwRpl,
        HwUmb,
        HwBcb,
        HwTil,
        HwRpl2,
        HwRpl3,
        HwRpl4,
        HwRbh,

        /// <summary>
        /// FuncPrismMeasure to FuncPower take 5001 to 5013, and 5014 to 5017 stay unassigned before
        /// the explicit 5018.
        /// </summary>
        FuncPrismMeasure = 5001,    //Not used
        FuncDrMeasure,              //Not used
        FuncAngles,
        FuncLevel,
        FuncScan,                   //Not used
        FuncServo,
        FuncJoystick,
        FuncAutolock,
        FuncLaserpointer,
        FuncCoarseLevel,
        FuncTemperature,
        FuncPressure,
        FuncPower,
        
        FuncMeasureCamera = 5018,
        FuncTeleCamera,
        FuncOverviewCamera,
        FuncPanoramaCamera,
        FuncPlummetCamera,

        /// <summary>
        /// The blank line does not restart numbering: FuncPlummetCamera is 5022, FuncPanorama 5023
        /// and FuncMaintenanceService 5028.
        /// </summary>
        FuncPanorama,
        FuncFwUpdateMaster,
        FuncFwUpdaterDevice,
        FuncRfe,
        FuncSession,                //Not used
        FuncMaintenanceService,
        /// <summary>
        /// The explicit 5030 leaves 5029 unassigned, so FuncAllMountedDevices becomes 5032.
        /// </summary>
        FuncOperationalSummary = 5030,
        FuncSimulated,              //Not used
        FuncAllMountedDevices,      //Not used

        /// <summary>
        /// Restarting at 5035 leaves 5033 and 5034 free. The run ends with FuncImLaserPointer at
        /// 5077, far below the next explicit value of 5994, so appending to it cannot collide.
        /// </summary>
        FuncHorAngle = 5035,
        FuncVertAngle,
        FuncHorServo,
        FuncVertServo,
        FuncSamantaFpga,
        FuncGreyWedge,              //Not used
        FuncSaraFpga,
        FuncDafneFpga,
        FuncRawSampleData,
        FuncEdmTestMeasurement,
        FuncGwiApp,
        FuncMacAddress,
        FuncImTargetDr,
        FuncImTargetPrism,
        FuncImLockPrism,
        FuncImTilt,
        FuncImServo,
        FuncImPressure,
        FuncImTemperature,
        FuncImAngularGridScan,
        FuncImSurepoint,
        FuncSetSyncTime,
        FuncTracker,
        FuncDeflection,
        FuncEdmReferencePulse,
        FuncEdmLaser,
        FuncRtc,
        FuncWiFi,
        FuncLongRangeRadio,
        FuncOneWireCache,
        FuncImcNandBcb,
        FuncCcbNandBcb,
        FuncSrxBoard,
        FuncRfeBoard,
        FuncFatBoard,
        FuncGwiBoard,
        FuncTil,
        FuncImTeleCameraAutoCalibration,
        FuncImMeasureCameraAutoCalibration,
        FuncImOverviewCameraAutoCalibration,
        FuncImPlummetCameraAutoCalibration,
        FuncEdmSrxPll,
        FuncImLaserPointer,

        /// <summary>
        /// Members from 5994 to 6001 and from 6050 to 6056 each carry an explicit value, so their
        /// order in the source does not change them.
        /// </summary>
        FuncHalow = 5994,
        FuncOneWireBusI2c = 5995,
        FuncWifiInfraAp = 5996,
        FuncOneWireBus = 5997,
        FuncHeatInWorkingRange = 5998,
        FuncHeatNormal = 5999,
        FuncAbstractSummerySupervisor = 6000,
        FuncAbstractVariableAreaSupervisor = 6001,

        FuncAbstractSummaryIm = 6050,
        FuncAbstractVariableAreaIm = 6051,
        FuncAbstractSummaryCcb = 6052,
        FuncAbstractVariableAreaCcb = 6053,
        FuncAbstractSummaryPlummet = 6054,
        FuncAbstractVariableAreaPlummet = 6055,
        FuncVideoOverUdp = 6056,

        /// <summary>
        /// MainTargetDr to MainTil2 take 7001 to 7025.
        /// </summary>
        MainTargetDr = 7001,
        MainTargetPrism,            //Not used
        MainLockPrism,              //Not used
        MainTilt,
        MainServo,
        MainPressure,
        MainTemperature,
        MainAngularGridScan,        //Not used
        MainSurepoint,              //Not used
        MainMeasureCamera,
        MainTeleCamera,
        MainOverviewCamera,
        MainPanoramaCamera,
        MainPanorama,
        MainPlummetCamera,
        MainOperationalSummary,
        MainWiFi,
        MainLongRangeRadio,
        MainSystemVerified,
        MainTil,
        MainTeleCameraAutoCalibration,
        MainMeasureCameraAutoCalibration,
        MainOverviewCameraAutoCalibration,
        MainPlummetCameraAutoCalibration,
        MainTil2,

        /// <summary>
        /// The restart at 7092 leaves 7026 to 7091 free, and MainVideoOverUdp ends this run at
        /// 7104.
        /// </summary>
        MainRadioCfgFromTim = 7092,
        MainWlanSetApKey,
        MainHalowAp,
        MainHardwareWarranty,
        MainWifiApSetChannel,
        MainWifiApWpa2,
        MainMaintenanceServiceDate,
        MainWifiAp,
        MainLaserPointer,
        MainCameraInfo,
        MainSxGeneration2,
        MainVideoFragmentSize,
        MainVideoOverUdp,

        
        /// <summary>
        /// Options count up from 10000 with no further explicit value. Each OptCoreReservN and
        /// OptReservN member therefore equals 10000 plus N; for example, OptCoreReserv5 is 10005,
        /// OptReserv29 is 10029 and OptReserv48 is 10048. Adding or removing any member above them
        /// would shift these values and break that match.
        /// </summary>
        OptServiceDefault = 10000,
        OptWiFi,
        OptLongRangeRadio,
        OptBluetooth,
        OptHalow,
        OptCoreReserv5,
        OptCoreReserv6,
        OptCoreReserv7,
        OptCoreReserv8,
        OptCoreReserv9,
        OptCoreReserv10,

        OptReserv11,
        OptReserv12,
        OptReserv13,
        OptReserv14,
        OptReserv15,
        OptReserv16,

        OptTargetDr,                //Not used
        OptTargetPrism,             //Not used
        OptTilt,
        OptServo,
        OptLockPrism,               //Not used
        OptSearch,  

        OptAngularGridScan,         //Not used 
        OptPressure,
        OptTemperature,
        OptSurepoint,               //Not used
        OptAngle1SecBoth,           //Not used
        OptAngle2SecBoth,           //Not used
        OptReserv29,                //Reserv29CugOption
        OptReserv30,                //Reserv30ShearThresh
        OptReserv31,                //Reserv31SwipingCamOpt
        OptReserv32,                //Reserv32SBTCameraType

        OptTeleCamera,              //Not used
        OptMeasureCamera,           //Not used
        OptOverviewCamera,          //Not used
        OptPanoramaCamera,          //Not used
        OptPlummetCamera,           //Not used
        OptPanoramaCapture,
        OptTil,                     //Not used
        OptLaserPointer,            //Not used
        OptSxGeneration2,           

        OptReserv42,                //Reserv42 Hardware supports multitracking
        OptReserv43,                //Reserv43 Instrument connected to to a power socket
        OptReserv44,                //Reserv44 Solar radiation impact
        OptReserv45,                //Reserv45 Panorama allowed
        OptReserv46,                //Reserv46 Factory recalibration needed
        OptReserv47,                //Reserv47 Serive outlet required
        OptReserv48,                //Reserv48 SE Factory mounted options

        //Instrument Mode module
        InterStandbyStateSupported = 50000,
        /// <summary>
        /// This member is 50001, one above the explicit 50000 just before it. The run ends at 50008
        /// with InterSeparateRtcUtcSetArgument.
        /// </summary>
        InterUpdateStateSupported,
        InterPrepareStateChangeSupported,
        InterServiceLog,
        InterContainsOneWireCache,
        InterAllowUserRegistration,
        InterHeatInWorkingRange,
        InterHeatNormal,
        InterSeparateRtcUtcSetArgument
    }
}
