/*
 * Uint lock modes where zero, the default, is Off.
 */
namespace Brimeto.Sally.SurveyingCommon
{

    internal enum LockMode : uint
    {
        Off = 0,
        AutoLock = 1,
    }
}
