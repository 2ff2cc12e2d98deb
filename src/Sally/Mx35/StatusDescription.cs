/*
 * Uint status codes 1 to 5; zero, the default, matches no member.
 */
namespace Brimeto.Sally.Mx35
{
    internal enum StatusDescription : uint
    {
        MustBoot = 1,
        BootedOnce = 2,
        Working = 3,
        NotWorking = 4,
        IncorrectValue = 5,
    }
}
