/*
 * Byte shutter strategy codes 1 to 3; zero, the default, matches no member.
 */
namespace Brimeto.Sally.Tracker
{

    internal enum ShutterStrategy : byte
    {
        DynMinMaxLumiDiff = 1,
        DynMinLumiValue = 2,
        StatFixed = 3,
    }
}
