/*
 * Uint current levels 0 to 4, where zero, the default, is Off.
 */
namespace Brimeto.Sally.ServoFocus
{

    internal enum MotorCurrent : uint
    {
        Off = 0,
        Current25Percent = 1,
        Current50Percent = 2,
        Current75Percent = 3,
        Current100Percent = 4,
    }
}
