/*
 * Byte event identifiers numbered 1 to 3 by implicit increment from FocusAbsComplete.
 */
namespace Brimeto.Sally.ServoFocus
{

    internal enum EventId : byte
    {
        FocusAbsComplete = 1,
        StepperMoveComplete,
        StepperMoveComplete2,
    }
}
