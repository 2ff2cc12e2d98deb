/*
 * Holds the connection defaults: loopback endpoints with local port 0 and remote port 5555, and a
 * session timeout of 30. The endpoint values match those declared on XnpTcpLinkInfo.
 */
namespace Brimeto.Xnp.Wrapper
{
    using System;
    using System.Net;

    internal static class XnpConnection
    {
        /// <summary>
        /// All four endpoint members carry Obsolete pointing at XnpTcpLinkInfo, which declares
        /// identical values, so new code should read them there.
        /// </summary>
        [Obsolete("Use values from Brimeto.Xnp.Wrapper.XnpTcpLinkInfo instead")]
        public const int DefaultLocalPortNumber = 0;

        [Obsolete("Use values from Brimeto.Xnp.Wrapper.XnpTcpLinkInfo instead")]
        public const int DefaultRemotePortNumber = 5555;

        [Obsolete("Use values from Brimeto.Xnp.Wrapper.XnpTcpLinkInfo instead")]
        public static IPEndPoint DefaultLocalIPEndpoint = new IPEndPoint(IPAddress.Loopback, DefaultLocalPortNumber);

        [Obsolete("Use values from Brimeto.Xnp.Wrapper.XnpTcpLinkInfo instead")]
        public static IPEndPoint DefaultRemoteIPEndpoint = new IPEndPoint(IPAddress.Loopback, DefaultRemotePortNumber);

        public static UInt32 DefaultSessionTimeoutSec = 30;
    }
}
