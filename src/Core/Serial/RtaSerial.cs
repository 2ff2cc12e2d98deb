/*
 * Serial interface codes: open and close functions, and data-in and data-out events numbered 101
 * and 102.
 */
using Brimeto.Core.Core;

namespace Brimeto.Core.Serial
{
    internal enum FunctionId : byte
    {
        Open = 1,
        Close = 2,
    }

    internal enum EventId : byte
    {
        DataIn = 101,
        DataOut = 102,
    }
}
