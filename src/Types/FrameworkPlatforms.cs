/*
 * Platform codes where zero, None, is the default.
 */
namespace Brimeto.Types
{
    internal enum FrameworkPlatforms
    {
        None = 0,
        DesktopFramework = 1,
    }
}
