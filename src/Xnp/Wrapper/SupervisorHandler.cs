/*
 * Wraps the device network's supervisor endpoint. Each public method builds a request object,
 * sends it through the base class's SendRequest, and returns the IRequestInfo status while copying
 * response fields into out parameters. Registration creates and initializes a handler for another
 * device from the supervisor's reply, then asks the client to connect to it; unregistration sends
 * the matching request and removes that connection. SetState chains a GetState read, a state
 * request and a wait on a ManualResetEvent, which HandleStateChangeEvent sets when an incoming
 * StateChange event reports a state was entered. Incoming events pass through OnHandleDeviceEvent,
 * which raises the supervisor's public events and hands anything it cannot match to the base
 * class.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Brimeto.Core;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;
using Brimeto.Core.SupervisorManagement;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Wrapper.Helpers;
using Brimeto.Xnp.Wrapper.Reflection;

using CapabilitiesV2 = Brimeto.Core.Supervisor.GetCapabilitiesV2_Response;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Handler for the supervisor itself, built with fixed identity values instead of through
    /// RegisterClientToDevice. It is the object other device handlers are obtained from.
    /// </summary>
    internal class SupervisorHandler : DeviceHandlerBase, IXnpSupervisorDeviceHandler, IXnpDeviceHandler
    {
        #region Constructor

        /// <summary>
        /// Passes fixed values to the base constructor in the same argument order that Initialize
        /// receives for registered devices: client, 255, SupervisorAddress, 0 and SupervisorName.
        /// </summary>
        internal SupervisorHandler(IXnpClientInternal xnpClient)
            : base(xnpClient, 255, SupervisorAddress, 0, SupervisorName)
        {
        }

        #endregion

        #region Constants

        /// <summary>
        /// Timeout used for waiting for state change event. 
        /// </summary>
        public const int WaitForStateChangeTimeoutMs = 150000;

        /// <summary>
        /// 65535 is ushort.MaxValue. OnHandleDeviceEvent compares incoming event addresses against
        /// the Address built from this value.
        /// </summary>
        private const ushort SupervisorAddress = 65535;

        private const string SupervisorName = "Supervisor";

        /// <summary>
        /// The only capability ID requested by CheckMainOperationalSummary. The same method skips
        /// this ID when it lists the other capabilities.
        /// </summary>
        private const ushort MainOperationalSummaryCapabilityId = 7016;

        #endregion

        #region Private members

        /// <summary>
        /// Signal shared by every SetState call on this handler. SetState resets it just before
        /// sending the state request, HandleStateChangeEvent sets it, and SetState blocks on it
        /// until the transition is reported.
        /// </summary>
        private readonly ManualResetEvent _stateChanged = new ManualResetEvent(false);

        #endregion

        #region Public members

        /// <summary>
        /// Get device info
        /// </summary>
        /// <param name="responseData">Device data</param>
        /// <returns>Request info</returns>
        public virtual IRequestInfo GetDeviceInfo(out GetDeviceInfo_Response responseData)
        {
            IRequestInfo requestInfo;

            // The request is built with every argument zero, so the device info returned is
            // whatever the supervisor reports for that query. SetState also calls this method
            // afterwards to log the registered devices.
            GetDeviceInfo_Request requestData = new GetDeviceInfo_Request((byte)0, (ushort)0, 0u);
            
            requestInfo = SendRequest(requestData, out responseData);

            return requestInfo;
        }

        /// <summary>
        /// Get client info
        /// </summary>
        /// <param name="responseData">Client info</param>
        /// <returns>Request info</returns>
        public virtual IRequestInfo GetClientInfo(out GetClientInfo_Response responseData)
        {
            IRequestInfo requestInfo;

            // The single constructor argument is zero. The response is passed to the caller
            // unchanged, even when the status is not Ok.
            GetClientInfo_Request requestData = new GetClientInfo_Request((ushort)0);

            requestInfo = SendRequest(requestData, out responseData);

            return requestInfo;
        }

        /// <summary>
        /// Register this client to specified device.
        /// </summary>
        /// <typeparam name="TDeviceHandler">
        /// Type of the device handler to be returned in the deviceHandler parameter.
        /// </typeparam> 
        /// <param name="deviceActorType">Actor type of device to register.</param>
        /// <param name="deviceAddress">Device address of device to register.</param>
        /// <param name="deviceSerialNumber">Serial number of device to register.</param>
        /// <param name="deviceHandler">Device handler of the device if registration is succesfull.</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo RegisterClientToDevice<TDeviceHandler>(
            byte deviceActorType, ushort deviceAddress, uint deviceSerialNumber,
            out TDeviceHandler deviceHandler)
            where TDeviceHandler : class, IXnpDeviceHandler, new()
        {
            // Cleared first so every early return leaves the caller with null. This covers a
            // failed request, a handler type that does not derive from DeviceHandlerBase, and any
            // null field in the response.
            deviceHandler = null;

            RegisterClientToDevice_Request requestData =
                new RegisterClientToDevice_Request(deviceActorType, deviceAddress, deviceSerialNumber);

            // The registration request is sent before the handler type is checked. An unsuitable
            // TDeviceHandler is therefore only reported after the supervisor has already answered.
            IRequestInfo requestInfo = SendRequest(requestData, out RegisterClientToDevice_Response responseData);

            if (requestInfo.IsOk)
            {
                // The new() constraint lets the handler be created without arguments. It has no
                // client, address or identity until Initialize runs further down.
                TDeviceHandler newHandler = new TDeviceHandler();
                // The generic constraint only requires IXnpDeviceHandler, but Initialize is
                // defined on DeviceHandlerBase. Any other implementation is turned into an
                // InternalError here.
                if (!(newHandler is DeviceHandlerBase))
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError((byte)GenericErrorCode.NoneSpecified, "Invalid device handler"));
                }

                // A status of Ok does not by itself guarantee a response object. Each field
                // Initialize needs is therefore tested for null, with a separate message naming
                // the missing part.
                if (responseData == null)
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError((byte)GenericErrorCode.NoneSpecified, $"{nameof(SupervisorHandler)}.{nameof(RegisterClientToDevice)}: received {nameof(RegisterClientToDevice_Response)} is null"));
                }
                if (responseData.TargetDeviceAddress == null)
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError((byte)GenericErrorCode.NoneSpecified, $"{nameof(SupervisorHandler)}.{nameof(RegisterClientToDevice)}: received {nameof(RegisterClientToDevice_Response)}.{nameof(RegisterClientToDevice_Response.TargetDeviceAddress)} is null"));
                }
                if (responseData.TargetDeviceSerial == null)
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError((byte)GenericErrorCode.NoneSpecified, $"{nameof(SupervisorHandler)}.{nameof(RegisterClientToDevice)}: received {nameof(RegisterClientToDevice_Response)}.{nameof(RegisterClientToDevice_Response.TargetDeviceSerial)} is null"));
                }
                if (responseData.TargetDeviceName == null)
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError((byte)GenericErrorCode.NoneSpecified, $"{nameof(SupervisorHandler)}.{nameof(RegisterClientToDevice)}: received {nameof(RegisterClientToDevice_Response)}.{nameof(RegisterClientToDevice_Response.TargetDeviceName)} is null"));
                }

                (newHandler as DeviceHandlerBase).Initialize(
                    _xnpClient, deviceActorType, responseData.TargetDeviceAddress,
                    responseData.TargetDeviceSerial, responseData.TargetDeviceName);
                // The handler is handed out before the connection is set up. If
                // SetupConnectionToDevice fails, the caller still receives an initialized handler
                // alongside the failed status.
                deviceHandler = newHandler;

                // The connection is set up for the address returned by the supervisor, not the
                // requested deviceAddress. Its status replaces the registration status as the
                // method result.
                requestInfo = _xnpClient.SetupConnectionToDevice(responseData.TargetDeviceAddress);
            }

            return requestInfo;
        }

        /// <summary>
        /// Register this client to specified device.
        /// </summary>
        /// <param name="deviceActorType">Actor type of device to register.</param>
        /// <param name="deviceAddress">Device address of device to register.</param>
        /// <param name="deviceSerialNumber">Serial number of device to register.</param>
        /// <param name="deviceHandler">Device handler of the device if registration is succesfull.</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo RegisterClientToDevice(
            byte deviceActorType, ushort deviceAddress, uint deviceSerialNumber,
            out IXnpDeviceHandler deviceHandler)
        {
            // GenericDeviceHandler is used as the concrete type for callers that only need the
            // interface. Because of the DeviceHandlerBase check in the generic overload, it must
            // derive from that class or every call ends in InternalError.
            GenericDeviceHandler genericHandler;
            IRequestInfo requestInfo = RegisterClientToDevice(
                deviceActorType, deviceAddress, deviceSerialNumber,
                out genericHandler);
            deviceHandler = genericHandler;

            return requestInfo;
        }

        /// <summary>
        /// Unregister specified device from this client.
        /// </summary>
        /// <param name="deviceHandler">Device handler of device to unregister from this client.</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo UnregisterClientFromDevice(IXnpDeviceHandler deviceHandler)
        {
            // Exceptions thrown while reading the handler's properties or sending are turned into
            // an ErrorOccured status carrying the exception message. For example, a null
            // deviceHandler is reported that way instead of propagating.
            try
            {
                UnregisterClientFromDevice_Request requestData =
                    new UnregisterClientFromDevice_Request(deviceHandler.ActorType, deviceHandler.Address);

                IRequestInfo requestInfo = SendRequest(requestData, out UnregisterClientFromDevice_Response responseData);

                // The local connection is removed whatever status the unregister request returned.
                // The request's own status is still what the method reports.
                _xnpClient.RemoveConnectionToDevice(deviceHandler.Address);

                return requestInfo;
            }
            catch (Exception ex)
            {
                return new RequestInfo(
                    RequestStatus.ErrorOccured,
                    new GenericError((byte)GenericErrorCode.FailedToExecuteRequest, ex.Message));
            }
        }

        /// <summary>
        /// Set Supervisor's state with a default timeout of <see cref="WaitForStateChangeTimeoutMs"/> ms.
        /// </summary>
        /// <param name="targetState">Supervisor's target state </param> 
        /// <returns>Request info </returns>
        public virtual IRequestInfo SetState(StateId targetState)
        {
            // With the default of 150000 ms the whole call, including waiting for the state event,
            // is limited to 150 seconds.
            return SetState(targetState, WaitForStateChangeTimeoutMs);
        }

        /// <summary>
        /// Set Supervisor's state and also wait for the state change event of the device with the desired timeout.
        /// </summary>
        /// <param name="wantedState">Supervisor's target state</param>
        /// <param name="millisecondsTimeout">Timeout period in ms to wait for the state change event after the state command is sent.</param>
        /// <returns>Request info </returns> 
        public virtual IRequestInfo SetState(StateId wantedState, int millisecondsTimeout)
        {
            // The global watch limits the whole call. The other watches only measure the send and
            // the event wait for the console log below.
            Stopwatch globalStopwatch = new Stopwatch();
            Stopwatch reqRespStopwatch = new Stopwatch();
            Stopwatch waitForEventStopwatch = new Stopwatch();

            globalStopwatch.Start();
            reqRespStopwatch.Start();

            // The timeout is computed right after the watch starts, so it is nearly the full
            // budget. A millisecondsTimeout of 0 skips the check and reaches GetState as 0, which
            // there means retrying a Busy reply without limit. A negative value also skips the
            // check, and GetState then makes no retries.
            int timeout = millisecondsTimeout - (int)globalStopwatch.ElapsedMilliseconds;
            if (timeout <= 0 && millisecondsTimeout > 0)
            {
                return new RequestInfo(
                    RequestStatus.InternalError,
                    new GenericError(
                        (byte)GenericErrorCode.NoneSpecified,
                        $"Failed to set state (wanted state = {wantedState}), command timed out after {millisecondsTimeout} ms"));
            }

            StateId actualState;
            // The current state is read first. When it already equals the wanted state, nothing is
            // sent and this status is returned as the result.
            IRequestInfo requestInfo = GetState(out actualState, timeout);

            if (!requestInfo.IsOk)
                return requestInfo;

            if (wantedState != actualState)
            {
                // Removing before adding keeps exactly one subscription even if an earlier call
                // returned with the handler still attached. Resetting after subscribing and before
                // sending ensures an event that arrives while SendRequest is running is caught,
                // while a signal left from an earlier transition is not.
                StateChangeEvent -= HandleStateChangeEvent;
                StateChangeEvent += HandleStateChangeEvent;
                _stateChanged.Reset();

                // The request's second StateId argument is always the enum's default value.
                SetState_Request requestData = new SetState_Request(wantedState, default(StateId));
                reqRespStopwatch.Stop();
                waitForEventStopwatch.Start();
                // This overload receives an explicit handle ID from GetNextHandleId, as do
                // GetState and the access-level requests.
                requestInfo = SendRequest(GetNextHandleId(), requestData, out SetState_Response responseData);


                waitForEventStopwatch.Stop();


                // On these early returns the state is not read back, and HandleStateChangeEvent
                // stays subscribed until the next SetState removes and re-adds it.
                if (!requestInfo.IsOk || wantedState == StateId.Boot || wantedState == StateId.Off || wantedState == StateId.PowerSave)
                    return requestInfo; //We MUST NOT wait for state-change in these scenario

                Stopwatch stateChangeEventStopwatch = new Stopwatch();
                stateChangeEventStopwatch.Start();

                // Zero means wait without limit. Any other value is reduced by the time already
                // spent.
                if (millisecondsTimeout != 0)
                {
                    // The remaining budget is what is left after GetState and the send. For
                    // example, with 150000 ms and 400 ms already used, the wait is at most 149600
                    // ms.
                    timeout = millisecondsTimeout - (int)globalStopwatch.ElapsedMilliseconds;
                    if (timeout <= 0 && millisecondsTimeout > 0)
                    {
                        return new RequestInfo(
                            RequestStatus.InternalError,
                            new GenericError(
                                (byte)GenericErrorCode.NoneSpecified,
                                $"Failed to set state (wanted state = {wantedState}, current state = {actualState}), command timed out after {millisecondsTimeout} ms"));
                    }

                    // Any StateChange event whose reason is EnteredToState releases this wait,
                    // whichever state was entered. The actual state is confirmed later with
                    // GetState.
                    if (!_stateChanged.WaitOne(timeout, false))
                    {
                        return new RequestInfo(
                            RequestStatus.InternalError,
                            new GenericError(
                                (byte)GenericErrorCode.NoneSpecified,
                                $"Failed to set state (wanted state = {wantedState}, current state = {actualState}), state change event not received"));
                    }
                }
                else
                {
                    // WaitOne without a timeout only returns once the event is set, so this branch
                    // blocks until a state change is reported.
                    if (!_stateChanged.WaitOne())
                    {
                        return new RequestInfo(
                            RequestStatus.InternalError,
                            new GenericError(
                                (byte)GenericErrorCode.NoneSpecified,
                                $"Failed to set state (wanted state = {wantedState}, current state = {actualState}), state change event not received"));
                    }
                }

                // Detached only on this path. The error returns above leave the subscription in
                // place.
                StateChangeEvent -= HandleStateChangeEvent;

                stateChangeEventStopwatch.Stop();
                Console.WriteLine($"{nameof(SupervisorHandler)}.SetSupervisorState(): Waited {waitForEventStopwatch.ElapsedMilliseconds} ms for request+response and another {stateChangeEventStopwatch.ElapsedMilliseconds} ms untils state change event received ({waitForEventStopwatch.ElapsedMilliseconds + stateChangeEventStopwatch.ElapsedMilliseconds} ms totally). ({actualState} -> {wantedState})");

                // Check registered devices
                GetDeviceInfo_Response getDeviceInfoResponse;
                // The device list is only written to the console. A failure here neither stops the
                // method nor decides its result, because requestInfo is overwritten by GetState
                // below.
                requestInfo = GetDeviceInfo(out getDeviceInfoResponse);
                if (requestInfo.IsOk)
                {
                    Console.WriteLine($"   Current {getDeviceInfoResponse.Devices.Length} devices are registered: ");
                    foreach (var device in getDeviceInfoResponse.Devices)
                    {
                        Console.WriteLine(
                            $"   {device.Name} [{(byte)device.DeviceType}:{device.SerialNumber}] @ {device.Address}");
                    }
                }

                // The budget is checked again because the event wait and the device info request
                // both consumed time.
                timeout = millisecondsTimeout - (int)globalStopwatch.ElapsedMilliseconds;
                if (timeout <= 0 && millisecondsTimeout > 0)
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError(
                            (byte)GenericErrorCode.NoneSpecified,
                            $"Failed to set state (wanted state = {wantedState}, current state = {actualState}), command timed out after {millisecondsTimeout} ms"));
                }
                // The state is read back after the event, because the event only says that some
                // state was entered.
                requestInfo = GetState(out actualState, timeout);

                // The summary check only runs after a successful read that shows the Run state.
                // Its retries write their failure reasons to the console.
                if (requestInfo.IsOk && actualState == StateId.Run)
                {
                    string operationalSummaryErrorMessage;
                    CheckMainOperationalSummary(out operationalSummaryErrorMessage);
                }

                if (!requestInfo.IsOk)
                    return requestInfo;

                if (wantedState == StateId.Boot && actualState != StateId.Configure)
                {
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError(
                            (byte)GenericErrorCode.NoneSpecified,
                            $"Failed to set state Boot where the current state shuld be Configure, wanted state = {wantedState}, current state = {actualState}"));
                }
                else if (wantedState != actualState && wantedState != StateId.Boot)
                {
                    // Reached when the event arrived but the re-read state is not the wanted one.
                    return new RequestInfo(
                        RequestStatus.InternalError,
                        new GenericError(
                            (byte)GenericErrorCode.NoneSpecified,
                            $"Failed to set state, wanted state = {wantedState}, current state = {actualState}"));
                }
            }

            // This is either the initial GetState status, when no change was needed, or the status
            // of the final GetState after a successful transition.
            return requestInfo;
        }

        /// <summary>
        /// Get Supervisor's state.
        /// </summary>
        /// <param name="stateId">Supervisor's current state.</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo GetState(out StateId stateId)
        {
            // Uses the same 150000 ms default as SetState, so a Busy supervisor is polled for
            // about two and a half minutes.
            return GetState(out stateId, WaitForStateChangeTimeoutMs);
        }

        /// <summary>
        /// Sends GetState and, while the reply is Busy, sleeps one second and sends again. The
        /// timeout only limits whether another retry starts, not how long a single SendRequest
        /// takes.
        /// </summary>
        public virtual IRequestInfo GetState(out StateId stateId, int millisecondsTimeout)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            GetState_Request requestData = new GetState_Request();
            GetState_Response responseData;

            IRequestInfo requestInfo = SendRequest(GetNextHandleId(), requestData, out responseData);
            // The state arrives as a wrapped byte and is cast through byte to StateId. Any status
            // other than Ok leaves StateId.None, including a final Busy.
            if (requestInfo.IsOk)
                stateId = (StateId)(byte)responseData.StateId;
            else
                stateId = StateId.None;

            // With a 2500 ms timeout, retries start at about 1000, 2000 and 3000 ms. The check at
            // about 3000 ms then stops the loop, so there are four sends in total and the last
            // status, possibly Busy, is returned.
            while (requestInfo.Status == RequestStatus.Busy &&
                (millisecondsTimeout == 0 || sw.ElapsedMilliseconds < millisecondsTimeout))
            {
                Thread.Sleep(1000);
                requestInfo = SendRequest(GetNextHandleId(), requestData, out responseData);
                if (requestInfo.IsOk)
                    stateId = (StateId)(byte)responseData.StateId;
                else
                    stateId = StateId.None;
            }

            return requestInfo;
        }

        /// <summary>
        /// Get unlock access level code.
        /// </summary>
        /// <param name="accessLevel">Access level for unlock code.</param>
        /// <param name="code">Unlock code.</param>
        /// <returns>Request info.</returns>
        public IRequestInfo GetUnlockAccessCode(InstrumentAccessLevel accessLevel, out uint code)
        {
            IRequestInfo requestInfo;

            GetUnlockAccessCode_Request requestData = new GetUnlockAccessCode_Request(accessLevel);

            requestInfo = SendRequest(GetNextHandleId(), requestData, out GetUnlockAccessCode_Response responseData);

            // The code is 0 whenever the request fails, so callers must check the returned status
            // rather than the code value.
            code = 0;
            if (requestInfo.IsOk)
                code = responseData.Code;

            return requestInfo;
        }

        /// <summary>
        /// Unlock access level.
        /// </summary>
        /// <param name="accessLevel">Access level to unlock.</param>
        /// <param name="key">Key for accesslevel unlock.</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo UnlockAccessLevel(InstrumentAccessLevel accessLevel, uint key)
        {
            UnlockAccessLevel_Request requestData = new UnlockAccessLevel_Request(accessLevel, key);

            // Only the request status is returned to the caller.
            IRequestInfo requestInfo = SendRequest(GetNextHandleId(), requestData, out UnlockAccessLevel_Response responseData);

            return requestInfo;
        }

        /// <summary>
        /// Try to tetminate the session based on given session ID.
        /// </summary>
        /// <param name="sessionId">Session id of session to terminate</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo TryTerminateSession(uint sessionId)
        {
            TryTerminateSession_Request requestData = new TryTerminateSession_Request(sessionId);

            // Uses the SendRequest overload without an explicit handle ID. Only the status reaches
            // the caller.
            IRequestInfo requestInfo = SendRequest(requestData, out TryTerminateSession_Response responseData);

            return requestInfo;
        }

        /// <summary>
        /// Get session info.
        /// </summary>
        /// <param name="sessionInfo">Response data containing info about the current session.</param>
        /// <returns>Request info.</returns>
        public virtual IRequestInfo GetSessionInfo(out SessionInfo sessionInfo)
        {
            GetSessionInfo_Request requestData = new GetSessionInfo_Request();

            IRequestInfo requestInfo = SendRequest(requestData, out GetSessionInfo_Response responseData);

            // SessionInfo is null on any status other than Ok, so callers must check the status
            // before using it.
            sessionInfo = requestInfo.IsOk ? responseData.Session : null;

            return requestInfo;
        }

        /// <summary>
        /// Unlock Pin/Puk 
        /// </summary>
        /// <param name="pinPukCallback">PIN and PUK code callback</param>
        /// <returns>Request info</returns>
        public IRequestInfo UnlockPinPuk(PinPukCallback pinPukCallback)
        {
            IRequestInfo requestInfo;

            bool tryAgain;

            // Each pass reads the PIN/PUK status again. A retry therefore acts on the status and
            // remaining tries the device reports after the previous attempt.
            do
            {
                tryAgain = false;

                // First check PUK/PIN Status
                GetPinPukStatus_Request getPinPukStatusRequest = new GetPinPukStatus_Request();
                requestInfo = SendRequest(getPinPukStatusRequest, out GetPinPukStatus_Response getPinPukStatusResponse);

                // If the status request fails, no case runs, tryAgain stays false, and that failed
                // status is returned.
                if (requestInfo.IsOk)
                {
                    PinPukStatus status = getPinPukStatusResponse.Status;
                    TU8 triesRemaining = getPinPukStatusResponse.TriesRemaining;

                    switch (status)
                    {
                        case PinPukStatus.PinLocked:

                            if (pinPukCallback != null)
                            {
                                // The callback receives the locked status and the remaining tries
                                // and must return the code to send. Null or empty aborts the
                                // unlock.
                                string pinCode = pinPukCallback.Invoke(status, triesRemaining);
                                if (string.IsNullOrEmpty(pinCode))
                                {
                                    requestInfo = new RequestInfo(
                                        RequestStatus.ErrorOccured,
                                        new GenericError(
                                            (byte)GenericErrorCode.UserInputInvalid,
                                            "No PIN code returned from callback, skipping unlock"));
                                    // This break leaves the switch, not the do loop. Because
                                    // tryAgain is still false, the loop ends and this error is
                                    // returned.
                                    break;
                                }

                                TryUnlockWithPin_Request req = new TryUnlockWithPin_Request(pinCode);
                                // When the request succeeds but UnlockSuccessful is false, the
                                // next pass reads the status again and calls the callback again
                                // for a new code, passing the updated tries count.
                                requestInfo = SendRequest(req, out TryUnlockWithPin_Response res);

                                // Attempt to unlock with the same PIN code in case PIN status is still PinLocked
                                if (requestInfo.IsOk && !res.UnlockSuccessful)
                                    tryAgain = true;
                            }
                            else
                            {
                                requestInfo = new RequestInfo(
                                    RequestStatus.ErrorOccured,
                                    new GenericError(
                                        (byte)GenericErrorCode.UserInputInvalid,
                                        "Could not get PIN code, callback is null"));
                            }

                            break;

                        case PinPukStatus.PukLocked:

                            if (pinPukCallback != null)
                            {
                                string pukCode = pinPukCallback.Invoke(status, triesRemaining);
                                if (String.IsNullOrEmpty(pukCode))
                                {
                                    requestInfo = new RequestInfo(
                                        RequestStatus.ErrorOccured,
                                        new GenericError(
                                            (byte)GenericErrorCode.UserInputInvalid,
                                            "No PUK code returned from callback, skipping unlock"));
                                    break;
                                }

                                UnlockWithPuk_Request req = new UnlockWithPuk_Request(pukCode);
                                // Here a retry is triggered by a failed request status. A
                                // successful request ends the loop whatever the response says.
                                requestInfo = SendRequest(req, out UnlockWithPuk_Response res);

                                // Attempt to unlock with the same PUK code in case PUK status is still PukLocked
                                if (!requestInfo.IsOk)
                                    tryAgain = true;
                            }
                            else
                            {
                                requestInfo = new RequestInfo(
                                    RequestStatus.ErrorOccured,
                                    new GenericError(
                                        (byte)GenericErrorCode.UserInputInvalid,
                                        "Could not get PUK code, callback is null"));
                            }

                            break;

                        default:

                            // For any other status the callback is only informed. Its return value
                            // is ignored and the successful status read is the result.
                            if (pinPukCallback != null)
                                pinPukCallback.Invoke(status, triesRemaining);

                            break;
                    }
                }
            }
            while (tryAgain);

            // The result is the last request sent or the local error built for a missing callback
            // or code.
            return requestInfo;
        }

        /// <summary>
        /// Returns true only when exactly one main operational summary capability comes back with
        /// status Ok. On false, errorMessage holds the reason, and when the summary itself is not
        /// Ok, that reason includes the lists of other capabilities that are invalid or not actual.
        /// </summary>
        public virtual bool CheckMainOperationalSummary(out string errorMessage)
        {
            errorMessage = string.Empty;

            IRequestInfo requestInfo;

            GetCapabilitiesEx_Response responseData = null;
            GetCapabilitiesEx_Request requestData;

            // Asks only for the single summary capability ID of type Main, with Actual set to
            // false.
            requestData = new GetCapabilitiesEx_Request
            {
                Actual = false,
                Type = CapabilityType.Main,
                CapIds = new TArray<TU16>(new TU16[] { MainOperationalSummaryCapabilityId })
            };

            // The post-decrement compares 2, 1 and 0 against zero before failing at -1, so the
            // request is tried at most three times.
            int maxRetryCount = 2;
            bool isOk = false;
            while (!isOk && maxRetryCount-- >= 0)
            {
                requestInfo = SendRequest(requestData, out responseData);

                if (requestInfo.Status != RequestStatus.Ok)
                {
                    errorMessage = $"GetCapabilitiesEx failed, {requestInfo.Dump()}";
                }
                else if (responseData.Caps.Length < 1)
                {
                    errorMessage = $"The response did not contain a MainOperationalSummary capability.";
                }
                else if (responseData.Caps.Length > 1)
                {
                    errorMessage = $"The response contains {responseData.Caps.Length} MainOperationalSummary capabilities.";
                }
                else
                {
                    isOk = true;
                }

                if (!isOk)
                {
                    System.Console.WriteLine($"{nameof(CheckMainOperationalSummary)}() failed: {errorMessage}");
                    // The pause also follows the last failed attempt, before the method returns
                    // false.
                    Thread.Sleep(100);
                }
            }

            // If it is still failing
            if (!isOk)
            {
                // errorMessage keeps the reason from the last attempt.
                return false;
            }

            // These headers end up in the error message even if no capability is added to them,
            // for example when the full capability request fails.
            string notOkCaps = "   Invalid Capabilities: ";
            string notActualCaps = "   Not Actual Capabilities: ";

            // The full capability list is fetched only to explain a summary that is not Ok. A
            // healthy summary needs no further request.
            if (responseData.Caps[0].Valid != CapabilityStatus.Ok)
            {
                GetCapabilitiesV2_Request capabilityReq = new GetCapabilitiesV2_Request();
                requestInfo = SendRequest(capabilityReq, out CapabilitiesV2 capabilityRes);

                if (requestInfo.Status == RequestStatus.Ok)
                {
                    foreach (CapabilityListV2 capabilityList in capabilityRes.DetectedCapabilities)
                    {
                        foreach (CapabilityV2 capability in capabilityList.Capabilities)
                        {
                            // The summary itself is skipped, so the lists only name the
                            // capabilities it depends on.
                            if (capability.Id == MainOperationalSummaryCapabilityId)
                                continue;

                            if (capability.Valid == CapabilityStatus.NotOk)
                            {
                                // A device name or description that is null or empty is shown as
                                // Unknown or No description.
                                notOkCaps += $"\n      {capability.Name}:{capability.Id} reported by {(String.IsNullOrEmpty(DeviceSetupHelper.GetDeviceName(capability.Reporter.Type)) ? "Unknown" : DeviceSetupHelper.GetDeviceName(capability.Reporter.Type))} [{capability.Reporter.Type}:{capability.Reporter.Serial}] [NOT OK] Description: <{(String.IsNullOrEmpty(DeviceSetupHelper.GetCapabilityDescriptor(capability.Id).Description) ? "No description" : DeviceSetupHelper.GetCapabilityDescriptor(capability.Id).Description)}>";
                            }
                            else
                            {
                                // Every status other than NotOk, including Ok, comes here. Such a
                                // capability is listed as not actual when its ID is missing from
                                // ActualCapabilities, which is searched linearly for each one.
                                bool actualCapabilityFound = false;
                                foreach (var actualCapability in capabilityRes.ActualCapabilities)
                                {
                                    if (capability.Id == actualCapability.Id)
                                    {
                                        actualCapabilityFound = true;
                                        break;
                                    }
                                }

                                if (!actualCapabilityFound)
                                {
                                    notActualCaps += $"\n      {capability.Name}:{capability.Id} reported by {(String.IsNullOrEmpty(DeviceSetupHelper.GetDeviceName(capability.Reporter.Type)) ? "Unknown" : DeviceSetupHelper.GetDeviceName(capability.Reporter.Type))} [{capability.Reporter.Type}:{capability.Reporter.Serial}] [NOT ACTUAL] Description: <{(String.IsNullOrEmpty(DeviceSetupHelper.GetCapabilityDescriptor(capability.Id).Description) ? "No description" : DeviceSetupHelper.GetCapabilityDescriptor(capability.Id).Description)}>";
                                }
                            }
                        }
                    }
                }
            }

            // The same condition as above decides the result. The lists built there are only
            // reported when this check fails.
            if (responseData.Caps[0].Valid != CapabilityStatus.Ok)
            {
                errorMessage = $"FuncOperationalSummary is not ok!\n{notOkCaps}\n{notActualCaps}\n";
                return false;
            }
            else
            {
                errorMessage = "FuncOperationalSummary is ok.";
            }

            return true;
        }

        #endregion

        #region Public events

        /// <summary>
        /// Support System - Indicates a change in the network from the view of the supervisor.
        /// </summary>
        public event XnpNetworkEventHandler NetworkEvent;
        /// <summary>
        /// Support System - Indicates the Supervisor1003 &apos;Local&apos; server state and any connection changes on the server(s).
        /// </summary>
        public event XnpServerEventHandler ServerEvent;
        /// <summary>
        /// Support System - Indicates instrument firmware state changes as initiated by the application via either the setInstrumentState or setLocalInstrumentState commands.
        /// </summary>
        public event XnpStateChangeEventHandler StateChangeEvent;
        /// <summary>
        /// Support System - An event generated by the instrument when a new client connects to or disconnects from the instrument.
        /// </summary>
        public event XnpSessionEventHandler SessionEvent;
        /// <summary>
        /// Support System - An event generated by the instrument when state changes of a device are detected by the instrument. 
        /// </summary>
        public event XnpDeviceStateChangeEventHandler DeviceStateChangeEvent;

        #endregion

        #region Protected methods

        /// <summary>
        /// Only events on interface 255 that are addressed to this handler's own Address are
        /// dispatched here. Everything else, including a matching event whose payload is the wrong
        /// type or null, goes to the base implementation.
        /// </summary>
        protected override void OnHandleDeviceEvent(uint deviceAddress, FiHeader headFi, DeviceFuncBase funcData)
        {
            bool isUnknown = true;

            if (headFi.InterfaceId == (TU8)(byte)255 &&
                Address == deviceAddress)
            {
                switch ((EventId)(byte)headFi.MessageId)
                {
                    case EventId.Network:
                        Network_Event networkEvent = funcData as Network_Event;
                        // Network and Session events also need a non-null Device before they are
                        // raised. Without one they count as unknown and reach the base class.
                        if (networkEvent != null && networkEvent.Device != null)
                        {
                            OnNetworkEvent(networkEvent);
                            isUnknown = false;
                        }
                        break;
                    case EventId.Server:
                        Server_Event serverEvent = funcData as Server_Event;
                        if (serverEvent != null)
                        {
                            OnServerEvent(serverEvent);
                            isUnknown = false;
                        }
                        break;
                    case EventId.StateChange:
                        StateChange_Event stateChangeEvent = funcData as StateChange_Event;
                        if (stateChangeEvent != null)
                        {
                            OnStateChangeEvent(stateChangeEvent);
                            isUnknown = false;
                        }
                        break;
                    case EventId.Session:
                        Session_Event sessionEvent = funcData as Session_Event;
                        if (sessionEvent != null && sessionEvent.Device != null)
                        {
                            OnSessionEvent(sessionEvent);
                            isUnknown = false;
                        }
                        break;
                    case EventId.DeviceStateChange:
                        DeviceStateChange_Event deviceStateChangeEvent = funcData as DeviceStateChange_Event;
                        if (deviceStateChangeEvent != null)
                        {
                            OnDeviceStateChangeEvent(deviceStateChangeEvent);
                            isUnknown = false;
                        }
                        break;
                }
            }

            if (isUnknown)
                base.OnHandleDeviceEvent(deviceAddress, headFi, funcData);
        }

        /// <summary>
        /// Process NetworkEvent event.
        /// </summary>
        protected virtual void OnNetworkEvent(Network_Event networkEvent)
        {
            // The event is raised with this handler as sender, on whatever thread delivered the
            // device event.
            if (NetworkEvent != null)
                NetworkEvent(this, networkEvent);
        }

        /// <summary>
        /// Process ServerEvent event.
        /// </summary>
        protected virtual void OnServerEvent(Server_Event serverEvent)
        {
            if (ServerEvent != null)
                ServerEvent(this, serverEvent);
        }

        /// <summary>
        /// Process StateChangeEvent event.
        /// </summary>
        protected virtual void OnStateChangeEvent(StateChange_Event stateChangeEvent)
        {
            // While a SetState call is waiting, HandleStateChangeEvent is among the subscribers,
            // so raising this event is what releases that wait.
            if (StateChangeEvent != null)
                StateChangeEvent(this, stateChangeEvent);
        }

        /// <summary>
        /// Process SessionEvent event.
        /// </summary>
        protected virtual void OnSessionEvent(Session_Event sessionEvent)
        {
            if (SessionEvent != null)
                SessionEvent(this, sessionEvent);
        }

        /// <summary>
        /// Process DeviceStateChangeEvent event.
        /// </summary>
        protected virtual void OnDeviceStateChangeEvent(DeviceStateChange_Event deviceStateChangeEvent)
        {
            if (DeviceStateChangeEvent != null)
                DeviceStateChangeEvent(this, deviceStateChangeEvent);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Handle the state change event.
        /// </summary>
        protected virtual void HandleStateChangeEvent(object sender, StateChange_Event stateChangeEvent)
        {
            // Only EnteredToState releases SetState. Other reasons leave the signal unset, and
            // SetState keeps waiting or runs out of its timeout.
            if (stateChangeEvent.Reason == StateChangeEventReason.EnteredToState)
            {
                _stateChanged.Set();
            }
        }

        /// <summary>
        /// Lets code inside the assembly assign SerialNumber after construction, because the
        /// constructor only passes fixed values.
        /// </summary>
        internal void SetSerialNumber(uint serialNumber)
        {
            SerialNumber = serialNumber;
        }
        #endregion
    }
}
