/*
 * Option set whose only member is None at zero.
 */
namespace Brimeto.Types
{
    internal enum PrepareOptions
    {
        None = 0,
    }
}
