/*
 * Byte function identifiers 1 to 8 by implicit increment from StartMeasure, so StopMeasure is 5.
 */
namespace Brimeto.Sally.Tracker
{
    internal enum FunctionId : byte
    {
        StartMeasure = 1,
        SetTargetMode,
        StartTracker,
        StopTracker,
        StopMeasure,
        SetFalseTargetRejection,
        SetCenterOfGravityMethod,
        SetShutterStrategy,
    }
}
