using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// The supervisor: registration to devices, instrument state, unlocking and sessions.
    /// </summary>
    internal interface IXnpSupervisorDeviceHandler : IXnpDeviceHandler
    {
        event XnpNetworkEventHandler NetworkEvent;

        event XnpServerEventHandler ServerEvent;

        event XnpStateChangeEventHandler StateChangeEvent;

        event XnpSessionEventHandler SessionEvent;

        event XnpDeviceStateChangeEventHandler DeviceStateChangeEvent;

        IRequestInfo GetDeviceInfo(out GetDeviceInfo_Response responseData);

        IRequestInfo GetClientInfo(out GetClientInfo_Response responseData);

        IRequestInfo RegisterClientToDevice<TDeviceHandler>(byte deviceActorType, ushort deviceAddress, uint deviceSerialNumber, out TDeviceHandler deviceHandler)
            where TDeviceHandler : class, IXnpDeviceHandler, new();

        IRequestInfo RegisterClientToDevice(byte deviceActorType, ushort deviceAddress, uint deviceSerialNumber, out IXnpDeviceHandler deviceHandler);

        IRequestInfo UnregisterClientFromDevice(IXnpDeviceHandler deviceHandler);

        IRequestInfo SetState(StateId targetState);

        IRequestInfo SetState(StateId wantedState, int millisecondsTimeout);

        IRequestInfo GetState(out StateId stateId);

        IRequestInfo GetState(out StateId stateId, int millisecondsTimeout);

        IRequestInfo GetUnlockAccessCode(InstrumentAccessLevel accessLevel, out uint code);

        IRequestInfo UnlockAccessLevel(InstrumentAccessLevel accessLevel, uint key);

        IRequestInfo TryTerminateSession(uint sessionId);

        IRequestInfo GetSessionInfo(out SessionInfo sessionInfo);

        IRequestInfo UnlockPinPuk(PinPukCallback pinPukCallback);

        bool CheckMainOperationalSummary(out string errorMessage);
    }
}
