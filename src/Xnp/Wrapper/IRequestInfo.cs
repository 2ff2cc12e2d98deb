/*
 * Contract reporting a request's outcome: an ok flag, status, error details and a byte command
 * handle.
 */
using Brimeto.Core.XnpProtocol;

namespace Brimeto.Xnp.Wrapper
{
    internal interface IRequestInfo
    {
        bool IsOk { get; }

        RequestStatus Status { get; }

        GenericError ErrorInfo { get; }

        byte CommandHandle { get; }
    }
}
