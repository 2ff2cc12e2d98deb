/*
 * Describes a link to a device over UDP. It has the same shape as the TCP variant but uses remote
 * port 6555 by default and always creates its link through the UDP interop call. Only the remote
 * endpoint is passed on, as address and port strings.
 */
namespace Brimeto.Xnp.Wrapper
{
    using System.Globalization;
    using System.Net;
    using Brimeto.Xnp.XnpClient.Interop;

    /// <summary>
    /// XNP link info for supporting communication over UDP.
    /// </summary>
    internal class XnpUdpLinkInfo : XnpLinkInfo
    {
        public const int DefaultLocalPortNumber = 0;
        /// <summary>
        /// XnpTcpLinkInfo.CreateLink compares against this value when it decides to create a UDP
        /// link.
        /// </summary>
        public const int DefaultRemotePortNumber = 6555;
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
                return 10000;
            }
        }

        public XnpUdpLinkInfo(IPEndPoint localEndpoint, IPEndPoint remoteEndpoint) : base("UdpLink")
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
            // Uses the same connect call as the TCP link, and the transport is not passed to it.
            // Only the address and port strings are different.
            return XnpClientApi.CallXnpConnectLink(this.RemoteEndpoint.Address.ToString(), this.RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), connectTimeout, eventCallback, connectCallback, ref linkHandle, ref clientAddress, pingTimeout);
        }

        public override int CreateLink(
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            uint pingTimeout)
        {
            // Unlike the TCP link, this always creates a UDP link, whatever the remote port.
            return XnpClientApi.CallXnpCreateLinkUdp(RemoteEndpoint.Address.ToString(), RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), eventCallback, connectCallback, ref linkHandle, pingTimeout);
        }

        public override int SwitchTo(uint linkHandle, uint connectTimeout, uint pingTimeout)
        {
            return XnpClientApi.SwitchLinkToTcp(linkHandle, RemoteEndpoint.Address.ToString(), RemoteEndpoint.Port.ToString(CultureInfo.InvariantCulture), connectTimeout, pingTimeout);
        }
    }
}
