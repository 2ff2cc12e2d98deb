using Brimeto.Core.XnpProtocol;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Outcome of a request: the status, the error the device or the client reported, and the
    /// command handle the request went out with.
    /// </summary>
    internal class RequestInfo : IRequestInfo
    {
        public RequestInfo() : this(RequestStatus.Ok)
        {
        }

        public RequestInfo(RequestStatus status) : this(status, null)
        {
        }

        public RequestInfo(RequestStatus status, GenericError errorInfo) : this(status, errorInfo, 0)
        {
        }

        public RequestInfo(RequestStatus status, GenericError errorInfo, byte commandHandle)
        {
            Status = status;
            ErrorInfo = errorInfo;
            CommandHandle = commandHandle;
        }

        /// <summary>
        /// Takes the status and the handle from the header of the answer.
        /// </summary>
        public RequestInfo(FiHeader header) : this(header.RequestStatus, null, header.CommandHandle)
        {
        }

        /// <summary>
        /// True when the status is Ok; OK and CommandOk are the same value.
        /// </summary>
        public bool IsOk
        {
            get { return Status == RequestStatus.Ok; }
        }

        public RequestStatus Status { get; private set; }

        public GenericError ErrorInfo { get; private set; }

        public byte CommandHandle { get; private set; }

        public override string ToString()
        {
            return ErrorInfo == null ? Status.ToString() : $"{Status} ({(byte)ErrorInfo.ErrorCode}: {(string)ErrorInfo.ErrorString})";
        }
    }
}
