/*
 * Byte lock states where zero means Locked and Off is 1, so a default value reads as Locked.
 */
namespace Brimeto.Sally.SurveyingCommon
{

    internal enum LockStatus : byte
    {
        Locked = 0,
        Off = 1,
        Unlocked = 2,
        TemporaryLost = 3,
    }
}
