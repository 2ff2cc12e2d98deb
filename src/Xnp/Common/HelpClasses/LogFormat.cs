/*
 * Log entry kinds where zero, the default, is Failed, while None is 2.
 */
namespace Brimeto.Xnp.Common.HelpClasses
{
    internal enum LogFormat
    {
        Failed = 0,
        OK = 1,
        None = 2,
        Connected = 3,
        Disconnected = 4,
        CurrentXnpType = 5,
    }
}
