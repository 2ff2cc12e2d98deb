using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// A plain client: it connects, registers and unlocks, but does not prepare the instrument
    /// for a session of its own (the driver uses it for the UDP video link beside the user
    /// client).
    /// </summary>
    internal class XnpClientHandler : XnpClientHandlerBase, IXnpClient
    {
        public XnpClientHandler(string clientName) : base(clientName)
        {
        }

        /// <summary>
        /// Connects and unlocks the instrument at the given access level.
        /// </summary>
        public IRequestInfo Connect(XnpLinkInfo linkInfo, InstrumentAccessLevel accessLevel, AccessLevelCallback accessLevelCallback, PinPukCallback pinPukCallback)
        {
            AccessLevel = accessLevel;
            return Connect(linkInfo, accessLevelCallback, pinPukCallback);
        }

        /// <summary>
        /// Joins the session with the given id.
        /// </summary>
        public virtual IRequestInfo JoinSession(uint sessionId, uint timeoutSec)
        {
            return SupervisorHandler.SendRequest(new JoinSession_Request(sessionId, timeoutSec), out JoinSession_Response response);
        }

        protected override IRequestInfo OnConnect()
        {
            return new RequestInfo();
        }

        protected override IRequestInfo OnReconnect()
        {
            return new RequestInfo();
        }
    }
}
