using System;
using System.Collections.Generic;
using System.Reflection;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;
using Brimeto.Xnp.XnpClient.Interop;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// What every XNP client offers: its identity, its state, and connecting to an instrument.
    /// </summary>
    internal interface IXnpClientBase
    {
        string Name { get; }

        ushort Address { get; }

        bool IsConnected { get; }

        XnpConnectionState ConnectionState { get; }

        IXnpSupervisorDeviceHandler SupervisorHandler { get; }

        ushort TimeoutOffset { get; }

        bool UseInfiniteTimeoutOnRequest { get; set; }

        event XnpConnectionEventHandler ConnectionEvent;

        event XnpDeviceEventHandler DeviceEvent;

        IRequestInfo RegisterClientToSupervisor(out RegisterClientToSupervisor2_Response resRegister2);

        IRequestInfo RegisterClientToSupervisor(uint flags, out RegisterClientToSupervisor2_Response resRegister2);

        IRequestInfo UnlockInstrument(InstrumentAccessLevel accessLevel);

        IRequestInfo UnlockInstrument(InstrumentAccessLevel accessLevel, AccessLevelCallback accessLevelCallback);

        IRequestInfo Connect(XnpLinkInfo linkInfo, PinPukCallback pinPukCallback);

        IRequestInfo Connect(XnpLinkInfo linkInfo, AccessLevelCallback accessLevelCallback, PinPukCallback pinPukCallback);

        IRequestInfo CancelConnect();

        IRequestInfo Disconnect();
    }

    /// <summary>
    /// What the device handlers use of their client: the link and the frames.
    /// </summary>
    internal interface IXnpClientInternal
    {
        uint LinkHandle { get; }

        event XnpDeviceEventHandler DeviceEvent;

        IRequestInfo SendRequest(IRequestData requestData, int handle, uint deviceAddress, out IResponseData responseData);

        IRequestInfo SendEvent(IEventData eventData, int handle, uint deviceAddress);

        IRequestInfo SetupConnectionToDevice(uint deviceAddress);

        IRequestInfo RemoveConnectionToDevice(uint deviceAddress);
    }

    /// <summary>
    /// Raw frames and trace files, for debugging.
    /// </summary>
    internal interface IXnpClientDebug
    {
        bool AppendClientTrafficTrace { get; set; }

        string ClientTrafficTraceFile { get; set; }

        bool AppendClientTrace { get; set; }

        string ClientTraceFile { get; set; }

        void SetRawCallbacks(XnpClientApi.XnpRawReceiveCallback rawReceiveCallback, XnpClientApi.XnpRawSendCallback rawSendCallback);
    }

    /// <summary>
    /// The protocol assemblies whose message classes the client knows.
    /// </summary>
    internal interface IXnpClientProtocolHandler
    {
        List<string> AdditionalAssemblyPaths { get; }

        List<string> AdditionalAssemblySearchPatterns { get; }

        List<Assembly> LoadedAssemblies { get; }

        void ReloadAssemblies();

        List<Assembly> FindProtocolAssemblies(List<string> paths, string searchPattern);

        void LoadAssembly(Assembly assembly);

        bool LoadProtocol(string versionTag, int versionNumber);

        ProtocolVersion GetLinkProtocol();
    }

    /// <summary>
    /// Members for testing the link and the devices.
    /// </summary>
    internal interface IXnpClientTest
    {
        uint PingTime { get; set; }

        bool UsePingOverride { get; set; }

        IRequestInfo SendDeviceEvent(IEventData eventData, int handle, uint toAddress);

        void ConnectLink(XnpLinkInfo connectionInfo);

        void DisconnectLink();

        XnpClientResult SwitchLinkTo(XnpLinkInfo newConnectionInfo);

        IRequestInfo ConnectTestConnection(XnpLinkInfo linkInfo, InstrumentAccessLevel accessLevel, AccessLevelCallback accessLevelCallback, PinPukCallback pinPukCallback);
    }

    /// <summary>
    /// Callbacks that see the traffic and the client trace.
    /// </summary>
    internal interface IXnpTraffic
    {
        void SetTrafficCallback(XnpTrafficCallback cb);

        void SetIsTraceActiveCallback(XnpClientApi.XnpClientIsTraceActiveCallback cb);

        void SetTraceEventCallback(XnpClientApi.XnpClientTraceEventCallback cb);
    }

    /// <summary>
    /// A user client: the devices it works with and its subscriptions.
    /// </summary>
    internal interface IXnpClientUser : IXnpClientBase
    {
        IXnpDeviceHandler GetDeviceHandler(byte deviceType, uint serialNumber);

        IRequestInfo AddDevice(byte deviceType);

        IRequestInfo AddDevice(byte deviceType, out IXnpDeviceHandler deviceHandler);

        IRequestInfo AddDevice(byte deviceType, uint serialNumber);

        IRequestInfo AddDevice(byte deviceType, uint serialNumber, out IXnpDeviceHandler deviceHandler);

        IRequestInfo RemoveDevice(byte deviceType);

        IRequestInfo RemoveDevice(byte deviceType, uint serialNumber);

        IRequestInfo AddSubscriptions(SubscriptionFlag subscriptions);

        IRequestInfo RemoveSubscriptions(SubscriptionFlag subscriptions);
    }

    /// <summary>
    /// A plain client that can join the session of another client.
    /// </summary>
    internal interface IXnpClient : IXnpClientBase, IDisposable
    {
        IRequestInfo JoinSession(uint sessionId, uint timeoutSec);
    }
}
