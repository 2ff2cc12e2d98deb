/*
 * Codes for the command-manager interface: three functions, two events and the 32-bit status a
 * command query reports, with None at 0.
 */
using Brimeto.Core.Core;

namespace Brimeto.Core.CmdMgr
{
    internal enum FunctionId : byte
    {
        OpenCommand = 1,
        CloseCommand = 2,
        QueryCommand = 3,
    }

    internal enum EventId : byte
    {
        IssueComplete = 1,
        CommandCompleted = 2,
    }

    internal enum QueryStatus : uint
    {
        None = 0x00000000,
        Completed = 0x00000001,
        InProgress = 0x00000002,
        Closed = 0x00000003,
        Failed = 0x00000004,
    }


}
