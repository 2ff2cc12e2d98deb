/*
 * Contract describing a method by integer id and name, with separate request and response
 * definitions.
 */
using Brimeto.Types.Devices;

namespace Brimeto.Types
{
    internal interface IMethodDefinition
    {
        int MethodId { get; }

        string MethodName { get; }

        DeviceFuncBase RequestDefinition { get; }

        DeviceFuncBase ResponseDefinition { get; }
    }
}
