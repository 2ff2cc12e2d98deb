/*
 * Uint micro-stepping codes 0 to 3, where zero, the default, is FullSteps.
 */
namespace Brimeto.Sally.ServoFocus
{

    internal enum MicroSteppingMode : uint
    {
        FullSteps = 0,
        HalfSteps = 1,
        QuarterSteps = 2,
        SixteenthSteps = 3,
    }
}
