/*
 * Variable-area trace codes in one consecutive block from 0xC00 to 0xC0A, mixing severity levels
 * with per-step failure codes.
 */
namespace Brimeto.Sally.Mx35
{
    internal enum TraceCodeVariableArea : uint
    {
        Info = 0xC00,
        Warning = 0xC01,
        Error = 0xC02,
        InitError = 0xC03,
        EraseError = 0xC04,
        PutHeaderError = 0xC05,
        PutDataError = 0xC06,
        PutCrcError = 0xC07,
        SetError = 0xC08,
        ReadError = 0xC09,
        Validation = 0xC0A,
    }
}
