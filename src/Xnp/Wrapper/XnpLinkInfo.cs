/*
 * Defines what each transport link description supplies: a readable description, a connection
 * timeout, and three link operations (connect, create, switch). Each operation returns the native
 * API's int result and passes the link handle back through a ref parameter. Derived types give
 * their link type name when they are constructed.
 */
namespace Brimeto.Xnp.Wrapper
{
    using Brimeto.Xnp.XnpClient.Interop;

    /// <summary>
    /// Base class for XNP link info, for supporting different mediums on PC (TCP, UDP, Serial, USB, etc.)
    /// </summary>
    internal abstract class XnpLinkInfo
    {
        public abstract string Description { get; }

        public abstract uint ConnectionTimeoutMs { get; }

        public string LinkType { get; private set; }

        public ushort TimeoutOffset { get; set; }

        /// <summary>
        /// Being private, this constructor makes derived classes go through the protected one, so
        /// every instance has LinkType set.
        /// </summary>
        private XnpLinkInfo()
        {
        }

        protected XnpLinkInfo(string linkType)
        {
            this.LinkType = linkType;
        }

        public abstract int ConnectLink(
            uint connectTimeout,
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            ref uint clientAddress,
            uint pingTimeout);

        public abstract int CreateLink(
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            uint pingTimeout);

        public abstract int SwitchTo(uint linkHandle, uint connectTimeout, uint pingTimeout);
    }
}
