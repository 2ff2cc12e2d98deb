/*
 * Describes a link to a device over TCP, built from a local and a remote endpoint. Only the remote
 * endpoint's address and port are passed on, as strings, to the interop calls that connect, create
 * or switch a link. Defaults point at loopback.
 */
namespace Brimeto.Xnp.Wrapper
{
    using System.Globalization;
    using System.Net;
    using Brimeto.Xnp.XnpClient.Interop;

    /// <summary>
    /// XNP link info for supporting communication over TCP.
    /// </summary>
    internal class XnpTcpLinkInfo : XnpLinkInfo
    {
        /// <summary>
        /// A local port of 0 lets the socket layer choose any free port.
        /// </summary>
        public const int DefaultLocalPortNumber = 0;
        public const int DefaultRemotePortNumber = 5555;
        public static IPEndPoint DefaultLocalIPEndpoint = new IPEndPoint(IPAddress.Loopback, DefaultLocalPortNumber);
        public static IPEndPoint DefaultRemoteIPEndpoint = new IPEndPoint(IPAddress.Loopback, DefaultRemotePortNumber);

        public IPEndPoint LocalEndpoint { get; private set; }

        public IPEndPoint RemoteEndpoint { get; private set; }

        public override string Description
        {
            get { return string.Format("{0} to {1}:{2}", this.LinkType, this.RemoteEndpoint.Address, this.RemoteEndpoint.Port); }
        }

        public override uint ConnectionTimeoutMs
        {
            get
            {
                // Fixed 10000 ms (10 s) for every TCP link.
                return 10000;
            }
        }

        public XnpTcpLinkInfo(IPEndPoint localEndpoint, IPEndPoint remoteEndpoint) : base("TcpLink")
        {
            this.LocalEndpoint = localEndpoint;
            this.RemoteEndpoint = remoteEndpoint;
        }

        public override int ConnectLink(
            uint connectTimeout,
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            ref uint clientAddress,
            uint pingTimeout)
        {
            // The port is formatted with the invariant culture so that the native side always gets
            // plain digits, for example "5555".
            return XnpClientApi.CallXnpConnectLink(this.RemoteEndpoint.Address.ToString(), this.RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), connectTimeout, eventCallback, connectCallback, ref linkHandle, ref clientAddress, pingTimeout);
        }

        public override int CreateLink(
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            uint pingTimeout)
        {
            // The link type is chosen by port number: a remote port equal to the UDP default
            // (6555) creates a UDP link, while any other port, such as 5555, creates a TCP link.
            if (this.RemoteEndpoint.Port == XnpUdpLinkInfo.DefaultRemotePortNumber)
            {
                return XnpClientApi.CallXnpCreateLinkUdp(RemoteEndpoint.Address.ToString(), RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), eventCallback, connectCallback, ref linkHandle, pingTimeout);
            }
            else
            {
                return XnpClientApi.CallXnpCreateLinkTcp(RemoteEndpoint.Address.ToString(), RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), eventCallback, connectCallback, ref linkHandle, pingTimeout);
            }
        }

        public override int SwitchTo(uint linkHandle, uint connectTimeout, uint pingTimeout)
        {
            // Switches an existing link handle to TCP at this link's remote address and port.
            return XnpClientApi.SwitchLinkToTcp(linkHandle, RemoteEndpoint.Address.ToString(), RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), connectTimeout, pingTimeout);
        }
    }
}
