/*
 * Uint flash area numbers 0 to 4, where zero, the default, is BootLoader.
 */
namespace Brimeto.Sally.Stm32
{
    internal enum Stm32FlashArea : uint
    {
        BootLoader = 0,
        VariableArea,
        ServiceArea,
        FlashLoader,
        Application,
    }
}
