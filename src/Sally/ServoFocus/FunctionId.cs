/*
 * Byte function identifiers numbered 1 to 15 by implicit increment from FocusAbs. GetMotorOffset
 * is 9 and CalculateUserLaserFocusCalibration is 15, and inserting a member renumbers all later
 * ones.
 */
namespace Brimeto.Sally.ServoFocus
{

    internal enum FunctionId : byte
    {
        FocusAbs = 1,
        StepperMove,
        StepperMoveToPos,
        GetFocusDistance,
        SetFocusMode,
        GetMotorPosition,
        GetMotorPositionLimits,
        Reset,
        GetMotorOffset,
        SetUserAutoFocusCalibration,
        GetUserAutoFocusCalibration,
        CalculateUserAutoFocusCalibration,
        SetUserLaserFocusCalibration,
        GetUserLaserFocusCalibration,
        CalculateUserLaserFocusCalibration,
    }
}
