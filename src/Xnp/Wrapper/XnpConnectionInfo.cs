namespace Brimeto.Xnp.Wrapper
{
    using System;

    /// <summary>
    /// Information on XNP connection status, both established channel and fault occured.
    /// </summary>
    internal class XnpConnectionInfo
    {
        public XnpConnectionInfo()
        {
            this.ConnectionState = XnpConnectionState.NotDefined;
            this.Message = string.Empty;
        }

        public XnpConnectionInfo(XnpConnectionState state)
        {
            // Message stays null with this overload, unlike the empty string set by the
            // parameterless one.
            this.ConnectionState = state;
        }

        public XnpConnectionInfo(XnpConnectionState state, string message)
        {
            this.ConnectionState = state;
            this.Message = message;
        }

        /// <summary>
        /// Property defining the reason for this notification.
        /// </summary>
        public XnpConnectionState ConnectionState { get; set; }

        /// <summary>
        /// Property defining an extended informational message for the reason of this notification.
        /// </summary>
        public String Message { get; set; }
    }
}
