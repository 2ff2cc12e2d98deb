using Brimeto.Core.Supervisor;
using Brimeto.Core.SupervisorManagement;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Raised when the connection state of a client changes.
    /// </summary>
    internal delegate void XnpConnectionEventHandler(object sender, XnpConnectionInfo connectionInfo);

    /// <summary>
    /// Raised by a client for every event that arrives from a device.
    /// </summary>
    internal delegate void XnpDeviceEventHandler(uint deviceAddress, FiHeader headFi, DeviceFuncBase funcData);

    /// <summary>
    /// Raised by a device handler for every event of its device.
    /// </summary>
    internal delegate void XnpFiEventHandler(object sender, FiHeader headFi, IEventData eventData);

    internal delegate void XnpNetworkEventHandler(object sender, Network_Event networkEvent);

    internal delegate void XnpServerEventHandler(object sender, Server_Event serverEvent);

    internal delegate void XnpStateChangeEventHandler(object sender, StateChange_Event stateChangeEvent);

    internal delegate void XnpSessionEventHandler(object sender, Session_Event sessionEvent);

    internal delegate void XnpDeviceStateChangeEventHandler(object sender, DeviceStateChange_Event deviceStateChangeEvent);

    /// <summary>
    /// Receives every frame sent or received, as raw bytes.
    /// </summary>
    internal delegate void XnpTrafficCallback(int length, byte[] data);

    /// <summary>
    /// Asked for the PIN or PUK when the instrument is locked; returns the code to send.
    /// </summary>
    internal delegate string PinPukCallback(PinPukStatus status, byte triesRemaining);
}
