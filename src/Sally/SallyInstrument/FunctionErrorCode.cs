/*
 * Uint function error codes where None is explicitly zero and every later member is the previous
 * value plus one. The codes therefore run without gaps from 0 to 38; for example, GwSpiTransferCrc
 * is 13 and InvalidDistance is 32. Since nothing else is explicit, inserting or removing a member
 * renumbers all that follow.
 */
namespace Brimeto.Sally.SallyInstrument
{
    internal enum FunctionErrorCode : uint
    {
        None = 0,
        LostAngle,
        NoConnection,
        TimeSync,
        Fpga,
        NotCalibrated,
        StaticControlTimeout,
        FrictionMode,
        EndStop,
        TiltNotOk,
        TrackingTimeout,
        PositioningTimeout,
        CorruptVariableArea,
        GwSpiTransferCrc,
        GwSpiTransferPack,
        GwSpiTransferError,
        GwPositionSlipped,
        GwAppMissing,
        EdmMissingRefPulse,
        EdmMissedPrf,
        EdmLaserSafetyAlarm,
        DafneError,
        EdmApd,
        HeatWarning,
        HeatOverLimit,
        EdmSenderCoeffs,
        EdmSenderSlTmo,
        EdmFatBoard,
        SensorRead,
        EdmRfeBoard,
        DafneRead,
        EdmSrxPll,
        InvalidDistance,
        AutoCollimationCalibrationABadTarget,
        AutoCollimationCalibration_TargetIsUnstableAndTooManyOutliers,
        AutoCollimationCalibration_ChosenTemplateFrameIsBeyondTargetFrame,
        AutoCollimationCalibration_ExtendedMatchingFrameGoBeyondTargetFrame,
        AutoCollimationCalibration_MatchingResultFailedOnThreshold,
        AutoCollimationCalibration_NoGoodMatchingOnExtendedMatchingFrame
    }
}
