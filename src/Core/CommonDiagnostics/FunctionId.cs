/*
 * Byte function codes for the common diagnostics interface.
 */
using Brimeto.Core.Core;

namespace Brimeto.Core.CommonDiagnostics
{
    internal enum FunctionId : byte
    {
        GetTemperatures = 1,
        GetAdValues = 2,
        GetSysInfo = 3,
        SimCapabilityError = 4,
    }
}
