namespace Brimeto.Xnp.Wrapper
{
    using Brimeto.Xnp.XnpClient.Interop;

    /// <summary>
    /// A link over a long-range radio modem on a serial port.
    /// </summary>
    internal class XnpCirronetLinkInfo : XnpLinkInfo
    {
        /// <summary>
        /// The modem line that tells the radio link is up.
        /// </summary>
        public enum CarrierDetect
        {
            DCD,
            RING,
        }

        public XnpCirronetLinkInfo(string port, sbyte channel, byte networkId, CarrierDetect carrierDetect) : base("CirronetLink")
        {
            Port = port;
            Channel = channel;
            NetworkId = networkId;
            Detect = carrierDetect;
        }

        public string Port { get; private set; }

        public sbyte Channel { get; private set; }

        public byte NetworkId { get; private set; }

        public CarrierDetect Detect { get; private set; }

        public override string Description
        {
            get { return string.Format("{0} on {1}, channel {2}, network {3}", LinkType, Port, Channel, NetworkId); }
        }

        /// <summary>
        /// The radio needs longer than a network link to come up.
        /// </summary>
        public override uint ConnectionTimeoutMs
        {
            get { return 20000; }
        }

        public override int ConnectLink(
            uint connectTimeout,
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            ref uint clientAddress,
            uint pingTimeout)
        {
            int result = CreateLink(eventCallback, connectCallback, ref linkHandle, pingTimeout);
            return result != 0 ? result : XnpClientApi.XnpActivateLink(linkHandle, connectTimeout, ref clientAddress);
        }

        public override int CreateLink(
            XnpClientApi.XnpEventCallback eventCallback,
            XnpClientApi.XnpConnectCallback connectCallback,
            ref uint linkHandle,
            uint pingTimeout)
        {
            return XnpClientApi.CallXnpCreateLinkSerial(Port, Channel, NetworkId, Detect == CarrierDetect.RING, eventCallback, connectCallback, ref linkHandle, pingTimeout);
        }

        public override int SwitchTo(uint linkHandle, uint connectTimeout, uint pingTimeout)
        {
            return XnpClientApi.SwitchLinkToSerial(linkHandle, Port, Channel, NetworkId, Detect == CarrierDetect.RING, connectTimeout, pingTimeout);
        }
    }
}
