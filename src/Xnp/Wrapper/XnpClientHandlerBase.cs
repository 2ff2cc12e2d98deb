/*
 * Runs a client session with an instrument over a native link library. ConnectLink creates and
 * activates the link and obtains the client address. SetupInstrumentConnection then opens a
 * connection to the supervisor, registers with the extended request or the old one, and unlocks
 * the access level and PIN/PUK before the subclass's OnConnect runs. Requests and events are
 * written as a header followed by the function payload, passed to the native API under the static
 * TransmitGuard lock, and responses are parsed back into typed data or error info. Native link
 * callbacks clear the state flags when the link is lost and queue Reconnect on the thread pool
 * when it returns; those flags drive ConnectionState. Protocol assemblies are found and loaded by
 * version tag through the static DeviceSetupHelper, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Wrapper.Helpers;
using Brimeto.Xnp.Wrapper.Reflection;
using Brimeto.Xnp.XnpClient.Interop;
using XnpClientResult = Brimeto.Xnp.XnpClient.Interop.XnpClientResult;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// XnpClient facade and connection handling.
    /// XnpClient based commands should be handled by the XnpClient class.
    /// This class will provide basic XnpClient services and
    /// link connection will be handled by these services.
    /// </summary>
    internal abstract class XnpClientHandlerBase : IXnpClientBase, IDisposable, IXnpClientInternal, IXnpClientDebug, IXnpClientProtocolHandler, IXnpClientTest, IXnpTraffic
    {
        /// <summary>
        /// Request timeout in seconds, default value is 2.
        /// </summary>
        private const ushort DefaultRequestTimeoutSec = 2;
        /// <summary>
        /// Event poll timeout in seconds, default value is 5.
        /// </summary>
        private const ushort DefaultEventTimeoutSec = 5;

        #region private fields
        /// <summary>
        /// Used to indicate that dispose has been called.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Handles communication with the supervisor.
        /// </summary>
        private readonly SupervisorHandler _supervisorHandler;
        /// <summary>
        /// Should become true when Cancel() is called and should be thread-safe.
        /// </summary>
        private bool _cancelationRequested;
        /// <summary>
        /// True if Connect() has been called and not Disconnect.
        /// </summary>
        private bool _isConnectCalled;
        /// <summary>
        /// Is true when we are in the connect function, used to trace connection progress
        /// </summary>
        private bool _isInConnectFunction;
        /// <summary>
        /// True if link is connected (XnpConnect has been called)
        /// </summary>
        private bool _isLinkConnected;
        /// <summary>
        /// True if RegisterClientToSupervisor has been called and the client is registered to the supervisor
        /// </summary>
        private bool _isRegisteredToSupervisor;
        /// <summary>
        /// True if xnp client is fully connected
        /// </summary>
        private bool _isFullyConnected;
        /// <summary>
        /// Xnp client connection status
        /// </summary>
        private XnpConnectionState _connectionState;
        /// <summary>
        /// Xnp client address
        /// </summary>
        private ushort _clientAddress;
        /// <summary>
        /// Use infinite timout
        /// </summary>
        private bool _useInfiniteTimeoutOnRequest = false;

        // This is needed to prevent garbage collection to collect delegates that are pinned in unmanaged call stack.
#pragma warning disable 169
        /// <summary>
        /// Stores delegate for XnpEvent.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private readonly XnpClientApi.XnpEventCallback _xnpEventCallback;

        /// <summary>
        /// Stores delegate for XnpConnect.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private readonly XnpClientApi.XnpConnectCallback _xnpConnectCallback;

        /// <summary>
        /// Stores delegate for XnpRawReceive.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private XnpClientApi.XnpRawReceiveCallback _xnpRawReceiveCallback;

        /// <summary>
        /// Stores delegate for XnpRawSend.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private XnpClientApi.XnpRawSendCallback _xnpRawSendCallback;
#pragma warning restore 169

        /// <summary>
        /// Handles Client Trace based on settings
        /// </summary>
        // ReSharper disable once InconsistentNaming
        private readonly XnpClientTraceHandler _clientTraceHandler;

        /// <summary>
        /// Access level used when unlocking the instrument
        /// </summary>
        protected InstrumentAccessLevel AccessLevel;

        /// <summary>
        /// Link handle used while the link is being created
        /// </summary>
        private uint _connectionLinkHandle;

        /// <summary>
        /// Client name
        /// </summary>
        private readonly string _clientName = string.Empty;

        #endregion

        /// <summary>
        /// Called when the instrument connection has been set up during Connect.
        /// </summary>
        protected abstract IRequestInfo OnConnect();

        /// <summary>
        /// Called when the instrument connection has been set up again after link loss.
        /// </summary>
        protected abstract IRequestInfo OnReconnect();


        /// <summary>
        /// Internal constructor - Intialisation
        /// Called by XnpClient constructor
        /// </summary>
        /// <param name="clientName">Client name</param>
        protected XnpClientHandlerBase(string clientName)
        {
            _clientName = clientName;
            // The supervisor handler is given this instance, and SupervisorHandler.Address is used
            // below as the target for connection setup and teardown.
            _supervisorHandler = new SupervisorHandler(this);

            // Both delegates are created once, here, and reused by every ConnectLink call, so a
            // relink hands native code the same instances that these readonly fields keep
            // reachable.
            _xnpEventCallback = XnpEventHandler;
            _xnpConnectCallback = XnpConnectHandler;
            // All request, response and event tracing in this class goes through this handler;
            // ConnectLink starts its traces and DisconnectLink stops them.
            _clientTraceHandler = new XnpClientTraceHandler(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~XnpClientHandlerBase()
        {
            // The finalizer passes false, but Dispose(bool) still calls DisconnectLink on its
            // first run, so an undisposed client closes its native link when it is collected.
            Dispose(false);
        }

        #region Interface IXnpClientBase implementation
        /// <summary>
        /// Name of client
        /// </summary>
        public virtual string Name => _clientName;

        /// <summary>
        /// Client address
        /// </summary>
        public virtual ushort Address => _clientAddress;

        /// <summary>
        /// XnpClient connection status
        /// </summary>
        public virtual bool IsConnected => _isFullyConnected;

        /// <summary>
        /// State of the link connection
        /// </summary>
        public virtual XnpConnectionState ConnectionState
        {
            get => _connectionState;
            private set
            {
                // ConnectionEvent is raised only on a real change, so repeated
                // UpdateConnectionStatus calls that land on the same state send nothing.
                if (_connectionState != value)
                {
                    _connectionState = value;
                    // Runs synchronously on the thread that changed the state, which may be a
                    // native link callback, a thread-pool Reconnect or the caller of Connect or
                    // Disconnect.
                    OnConnectionStateChanged();
                }
            }
        }

        /// <summary>
        /// Supervisor handler interface
        /// </summary>

        public virtual IXnpSupervisorDeviceHandler SupervisorHandler => _supervisorHandler;

        /// <summary>
        /// This is the timeout offset for the XnpClient, it must be a positive number higher
        /// then the time it takes from receiving request to sending response.
        /// </summary>
        public virtual ushort TimeoutOffset { get; private set; }

        /// <summary>
        /// Registers the client to the supervisor
        /// </summary>
        /// <param name="resRegister2">RegisterClientToSupervisor2_Response, null if instrument does not support it</param>
        public virtual IRequestInfo RegisterClientToSupervisor(out RegisterClientToSupervisor2_Response resRegister2)
        {
            // Registering with flags 0 is the path that SetupInstrumentConnection uses on both
            // connect and reconnect.
            return RegisterClientToSupervisor(0, out resRegister2);
        }

        /// <summary>
        /// Registers the client to the supervisor
        /// </summary>
        /// <param name="flags">Register Flags</param>
        /// <param name="resRegister2">RegisterClientToSupervisor2_Response, null if instrument does not support it</param>
        public virtual IRequestInfo RegisterClientToSupervisor(uint flags, out RegisterClientToSupervisor2_Response resRegister2)
        {
            RegisterClientToSupervisor_Response resRegister = null;

            // The extended request goes first because only its response carries the flags
            // (Unlocked, PinPukEnabled, AlreadyRegistered and others) that
            // SetupInstrumentConnection needs.
            var reqRegister2 = new RegisterClientToSupervisor2_Request(flags, 0, Name);
            IRequestInfo reqInfo = SupervisorHandler.SendRequest(reqRegister2, out resRegister2);

            // Cancellation is checked between round trips, so CancelConnect takes effect after the
            // current request returns; the ConnectionCanceledException it throws is caught in
            // Connect or Reconnect.
            ThrowIfCanceled();

            // Try registering using old protocol
            if (!reqInfo.IsOk)
            {
                // Any failure of the extended request leads to the old request, not just a
                // rejection by the supervisor, and the result of the old request replaces reqInfo.
                var reqRegister = new RegisterClientToSupervisor_Request(Name);
                reqInfo = SupervisorHandler.SendRequest(reqRegister, out resRegister);
            }

            if (reqInfo.IsOk)
            {
                _isRegisteredToSupervisor = true;
                // resRegister is non-null only when the fallback ran, so the serial number comes
                // from the old response in that case and from the extended response otherwise.
                if (resRegister != null)
                {
                    _supervisorHandler.SetSerialNumber(resRegister.SupervisorSerial);
                }
                else if (resRegister2 != null)
                {
                    _supervisorHandler.SetSerialNumber(resRegister2.SupervisorInstance.Serial);
                }
            }

            // A cancel that arrives during registration still throws after
            // _isRegisteredToSupervisor has been set, so the Disconnect that Connect runs on
            // failure sends the unregister request.
            ThrowIfCanceled();

            return reqInfo;
        }

        /// <summary>
        /// Unlocks access to an instrument
        /// </summary>
        public virtual IRequestInfo UnlockInstrument(InstrumentAccessLevel accessLevel)
        {
            // The default callback ignores both level and seed and returns 0, so the unlock code
            // sent is 0 unless the caller supplies its own callback.
            AccessLevelCallback unlockCallback = (InstrumentAccessLevel level, uint seed) => 0;
            return UnlockInstrument(accessLevel, unlockCallback);
        }

        /// <summary>
        /// Unlocks access to an instrument,
        /// the callback will be used to calculate unlock code (for instruments that support versioning of the unlock)
        /// </summary>
        public virtual IRequestInfo UnlockInstrument(InstrumentAccessLevel accessLevel, AccessLevelCallback accessLevelCallback)
        {
            // The level is kept in a field because Reconnect later calls SetupInstrumentConnection
            // without one, and the unlock then reuses this stored level.
            AccessLevel = accessLevel;
            return UnlockInstrument(accessLevelCallback);
        }

        /// <summary>
        /// Try to use lock code as unlock code.
        /// </summary>
        private IRequestInfo UnlockInstrument(AccessLevelCallback accessLevelCallback)
        {
            IRequestInfo reqInfo;

            // Asking for Locked is refused here with BadRequest, without any request to the
            // supervisor.
            if (AccessLevel != InstrumentAccessLevel.Locked)
            {
                // The supervisor's lock code is the seed for the callback; for example, a lock
                // code of 1234 is passed as the seed and whatever the callback returns is sent as
                // the unlock code.
                var lockCodeInfo = SupervisorHandler.GetUnlockAccessCode(AccessLevel, out uint lockCode);
                uint code;

                if (lockCodeInfo.IsOk)
                {
                    code = accessLevelCallback(AccessLevel, lockCode);
                }
                else
                {
                    // When the lock code request fails, the unlock is still attempted, using code
                    // 0.
                    code = 0;
                }

                reqInfo = SupervisorHandler.UnlockAccessLevel(AccessLevel, code);
            }
            else
            {
                const string str = "Attempting to unlock instrument with access level = Locked.";
                reqInfo = new RequestInfo(RequestStatus.BadRequest, new GenericError(0, str));
            }

            return reqInfo;
        }

        /// <summary>
        /// Calculate unlock code from lock code.
        /// </summary>
        protected virtual uint LockCodeToUnlockCode(uint lockCode)
        {
            // Returns 0 in this base class.
            return 0;
        }

        /// <summary>
        /// Utility function that takes care of connection to the supervisor, registration to the supervisor and unlocking access level
        /// </summary>
        private IRequestInfo SetupInstrumentConnection(bool reconnect)
        {
            // Reconnects therefore unlock with code 0 for the stored AccessLevel and pass a null
            // PinPukCallback to UnlockPinPuk if the instrument asks for PIN/PUK.
            AccessLevelCallback unlockCallback = (InstrumentAccessLevel level, uint seed) => 0;

            return SetupInstrumentConnection(reconnect, unlockCallback, null);
        }

        /// <summary>
        /// Utility function that takes care of connection to the supervisor, registration to the supervisor and unlocking access level
        /// </summary>
        private IRequestInfo SetupInstrumentConnection(bool reconnect, AccessLevelCallback accessLevelCallback, PinPukCallback pinPukCallback)
        {
            ClientRegisterErrorFlags flags = ClientRegisterErrorFlags.None;

            // The connection to the supervisor must exist before registration; SetupXnpConnection
            // throws on a native failure, and Connect or Reconnect turn that into InternalError.
            SetupXnpConnection(SupervisorHandler.Address);
            ThrowIfCanceled();

            // Register the client to the supervisor
            IRequestInfo reqInfo = RegisterClientToSupervisor(out RegisterClientToSupervisor2_Response registerResult);

            ThrowIfCanceled();

            if (reqInfo.IsOk && reconnect)
            {
                // On reconnect all three of AlreadyRegistered, SameName and SameAddess must be
                // set; for example, a Result of AlreadyRegistered|SameName masks to a value that
                // differs from the full set, so the reconnect is refused as a different or
                // restarted instrument.
                if (registerResult != null &&
                    ((registerResult.Result & (ClientRegisterErrorFlags.AlreadyRegistered | ClientRegisterErrorFlags.SameName | ClientRegisterErrorFlags.SameAddess)) != (ClientRegisterErrorFlags.AlreadyRegistered | ClientRegisterErrorFlags.SameName | ClientRegisterErrorFlags.SameAddess)))
                {
                    return new RequestInfo(RequestStatus.BadRequest, new GenericError(0, "Attempting to reconnect, but instrument is restarted or different"));
                }

                // A reconnect also needs the extended response, because only that response can
                // prove the supervisor still knows this client.
                if (registerResult == null) // We shold always have a valid registerResult, if not report an error
                {
                    return new RequestInfo(RequestStatus.BadRequest, new GenericError(0, "Attempting to reconnect but response field is empty "));
                }
            }

            if (registerResult != null && reqInfo.IsOk)
            {
                // flags stays None unless the extended response arrived, which keeps the PIN/PUK
                // step below from running on the old protocol.
                flags = registerResult.Result;
                // With the extended response the unlock is skipped when the Unlocked flag is
                // already set, for example after a reconnect to a supervisor that kept the earlier
                // unlock.
                if ((registerResult.Result & ClientRegisterErrorFlags.Unlocked) == 0) // We need to unlock the instrument
                {
                    reqInfo = UnlockInstrument(accessLevelCallback);
                }
            }
            else if (reqInfo.IsOk) // Unable to use extended response, try with basic unlock
            {
                // The old response carries no unlock flag, so the unlock is always attempted.
                reqInfo = UnlockInstrument(accessLevelCallback);
            }

            ThrowIfCanceled();

            // Unlock PinPuk if needed
            if (registerResult != null && reqInfo.IsOk && (flags & ClientRegisterErrorFlags.PinPukEnabled) != 0)
            {
                // The PIN/PUK unlock runs only when registration and unlock succeeded and the
                // extended response set PinPukEnabled; its result becomes the result of the whole
                // setup.
                reqInfo = SupervisorHandler.UnlockPinPuk(pinPukCallback);
            }

            return reqInfo;
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use infinite timeout
        /// </summary>
        public virtual bool UseInfiniteTimeoutOnRequest
        {
            // Read on every SendRequest and SendEvent call, so a change applies from the next send
            // onward.
            get => _useInfiniteTimeoutOnRequest;

            set => _useInfiniteTimeoutOnRequest = value;
        }

        /// <summary>
        /// Connect to the instrument using supplied xnpClient.
        /// </summary>
        [Obsolete("Method is deprecated, please use connect methods with PinPukCallback instead.")]
        public virtual IRequestInfo Connect(XnpLinkInfo linkInfo)
        {
            // Passing a null PinPukCallback means an instrument that reports PinPukEnabled is sent
            // a null callback to UnlockPinPuk.
            return Connect(linkInfo, null);
        }

        /// <summary>
        /// Connect to instrument using supplied XnpClient.
        /// </summary>
        public virtual IRequestInfo Connect(XnpLinkInfo linkInfo, PinPukCallback pinPukCallback)
        {
            // Uses the same default as UnlockInstrument: the unlock code is always 0.
            AccessLevelCallback accessLevelCallback = (InstrumentAccessLevel level, uint seed) => 0;
            return Connect(linkInfo, accessLevelCallback, pinPukCallback);
        }

        public IRequestInfo Connect(XnpLinkInfo linkInfo, AccessLevelCallback accessLevelCallback, PinPukCallback pinPukCallback)
        {
            // Only one Connect is allowed until Disconnect clears _isConnectCalled; a second call
            // returns BadRequest with code 1 and leaves the current link alone.
            if (_isConnectCalled)
            {
                return new RequestInfo(RequestStatus.BadRequest, new GenericError(1, "Connect already called."));
            }
            _isConnectCalled = true;
            // Clears any cancel left over from an earlier attempt, because CancelConnect only sets
            // the flag and nothing else resets it.
            _cancelationRequested = false;

            IRequestInfo reqInfo;

            try
            {
                // While this is set, XnpConnectHandler does not queue Reconnect when the link
                // comes up during ConnectLink, and Disconnect cancels this thread through
                // CancelConnect.
                _isInConnectFunction = true;
                // TransmitGuard is static, so the whole connect sequence blocks sends and connects
                // of every client in the process; lock is reentrant, so sends made on this thread
                // during setup can take it again.
                lock (TransmitGuard)
                {
                    ConnectLink(linkInfo);

                    ThrowIfCanceled();

                    reqInfo = SetupInstrumentConnection(false, accessLevelCallback, pinPukCallback); // Client registration
                    if (reqInfo.IsOk)
                    {
                        // OnConnect runs only after registration and unlock succeeded, and its
                        // result becomes the result of Connect.
                        reqInfo = OnConnect();
                    }
                }

                if (reqInfo.IsOk)
                {
                    // _isFullyConnected is set only after the lock is released, and only on
                    // success, so IsConnected stays false on every failure path.
                    _isFullyConnected = true;
                }
            }
            catch (ConnectionCanceledException)
            {
                // A cancel is reported as Canceled, not as an error; any other exception becomes
                // InternalError with code 1 and the exception message.
                reqInfo = new RequestInfo(RequestStatus.Canceled);
            }
            catch (Exception e)
            {
                reqInfo = new RequestInfo(RequestStatus.InternalError, new GenericError(1, e.Message));
            }
            finally
            {
                // Cleared before Disconnect below runs, so a failing Connect does not cancel
                // itself again through CancelConnect.
                _isInConnectFunction = false;
            }

            if (reqInfo.IsOk)
            {
                // A successful connect moves ConnectionState to Connected; a failed one goes
                // through Disconnect, which resets _isConnectCalled so Connect can be called
                // again.
                UpdateConnectionStatus();
            }
            else
            {
                Disconnect();
            }

            return reqInfo;
        }

        /// <summary>
        /// Stop connection process
        /// </summary>
        public virtual IRequestInfo CancelConnect()
        {
            // Only the first call after a Connect returns OK, and a repeat returns BadRequest;
            // because the flag stays set until the next Connect, ThrowIfCanceled in Reconnect also
            // aborts.
            if (!_cancelationRequested)
            {
                _cancelationRequested = true;
                return new RequestInfo(RequestStatus.OK);
            }
            return new RequestInfo(RequestStatus.BadRequest);
        }

        /// <summary>
        /// Utility function to throw an exception if the connection is cancelled
        /// </summary>
        protected void ThrowIfCanceled()
        {
            if (_cancelationRequested)
            {
                throw new ConnectionCanceledException();
            }
        }

        /// <summary>
        /// Disconnect instrument.
        /// </summary>
        public virtual IRequestInfo Disconnect()
        {
            // Does nothing unless Connect is in effect, and returns OK either way; for example, a
            // second call right after the first only returns OK.
            if (_isConnectCalled)
            {
                _isConnectCalled = false;
                _isFullyConnected = false;

                // When Connect is still running on another thread, this makes that thread stop at
                // its next ThrowIfCanceled.
                if (_isInConnectFunction)
                {
                    CancelConnect();
                }

                if (_isLinkConnected)
                {
                    // The unregister request is sent only while the link is up and registration is
                    // known; its response is not checked.
                    if (_isRegisteredToSupervisor)
                    {
                        var reqUnRegister = new UnregisterClientFromSupervisor_Request();
                        SupervisorHandler.SendRequest(reqUnRegister, out UnregisterClientFromSupervisor_Response unRegisterResponse);
                        _isRegisteredToSupervisor = false;
                    }

                    // Removes the supervisor connection opened in SetupInstrumentConnection;
                    // DeleteXnpConnection throws when the native call fails.
                    DeleteXnpConnection(SupervisorHandler.Address);
                }
                _isRegisteredToSupervisor = false;
                // Runs whether or not the link was up, which zeroes LinkHandle and the client
                // address and clears _isLinkConnected.
                DisconnectLink();

                // _isConnectCalled is now false, so this always settles on Disconnected.
                UpdateConnectionStatus();
            }

            return new RequestInfo(RequestStatus.OK);
        }

        /// <summary>
        /// This event is triggered when the connection status changes.
        /// </summary>

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event XnpConnectionEventHandler ConnectionEvent;

        /// <summary>
        /// This event is triggered when we receive device event.
        /// </summary>

        // ReSharper disable once EventNeverSubscribedTo.Global
        public event XnpDeviceEventHandler DeviceEvent;

        #endregion

        #region Interface IXnpClientInternal implementation
        /// <summary>
        /// Sends request to device
        /// </summary>
        /// <param name="requestData"></param>
        /// <param name="handle"></param>
        /// <param name="deviceAddress"></param>
        /// <param name="responseData"></param>
        public virtual IRequestInfo SendRequest(IRequestData requestData, int handle, uint deviceAddress, out IResponseData responseData)
        {
            // Returns early with responseData null on every error path; it is set only when a full
            // response has been parsed.
            responseData = null;

            bool includeInTraffic = true;

            // Verify that link is connected
            if (!_isLinkConnected)
            {
                // The link check comes first, so even registration requests fail while no link
                // exists.
                string str = $"Can not send {requestData}, link is not connected.";
                return new RequestInfo(RequestStatus.InternalError, new GenericError(1, str));
            }

            // Verify that client is registered
            if (requestData is RegisterClientToSupervisor_Request || requestData is RegisterClientToSupervisor2_Request)
            {
                // Registration requests are the only ones allowed before registration, and they
                // are sent with the traffic flag set to 0; every other request is sent with 1.
                includeInTraffic = false;
            }
            else if (!_isRegisteredToSupervisor)
            {
                string str = $"Can not send {requestData}, client is not registered to the supervisor!";
                return new RequestInfo(RequestStatus.InternalError, new GenericError(1, str));
            }

            if (!(requestData is DeviceFuncBase func))
            {
                // A request that is not a DeviceFuncBase throws instead of returning a
                // RequestInfo, so callers must pass protocol function objects.
                throw new Exception("SendRequest: Invalid request object.");
            }

            // Timeout in seconds: 2 by default, 65535 when infinite timeout is on, otherwise the
            // method's own DefaultTimeOut if it is non-zero.
            ushort rawTimeOut = DefaultRequestTimeoutSec;
            if (_useInfiniteTimeoutOnRequest)
            {
                rawTimeOut = ushort.MaxValue;
            }
            else if (requestData is DeviceMethodBase deviceMethodBase && deviceMethodBase.DefaultTimeOut != 0)
            {
                rawTimeOut = deviceMethodBase.DefaultTimeOut;
            }

            // The sum is computed as int, so it cannot wrap; for example, DefaultTimeOut 10 with
            // TimeoutOffset 3 gives 13, while 65535 plus 3 gives 65538 and is clamped to 65535.
            if (rawTimeOut + TimeoutOffset > ushort.MaxValue)
            {
                rawTimeOut = ushort.MaxValue;
            }
            else
            {
                rawTimeOut += TimeoutOffset;
            }

            var requestHeader = CreateRequestHeader(func.Func_InterfaceId, func.Func_Id, rawTimeOut, handle);

            // Created before the send so that the failure branches can still return its
            // CommandHandle even when no bytes come back.
            var responseHeader = new FiHeader();

            var data = new ICalrivoTypeSerialize[] { requestHeader, func };

            using (var writeStream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(writeStream))
                {
                    // Header and payload are written back to back into one buffer; null items are
                    // skipped.
                    foreach (var item in data)
                    {
                        item?.ToBinaryStream(writer);
                    }
                }

                // ToArray is still valid after the writer has closed the stream, and closing
                // flushes the writer first.
                var dataBuffer = writeStream.ToArray();

                // 65535 bytes is the largest response this call can receive.
                var rawResponseBuffer = new byte[ushort.MaxValue];

                XnpClientResult xnpClientResult;
                int responseBufferLength;
                lock (TransmitGuard)
                {
                    // Tracing happens inside the lock, around the native call, so the traced
                    // request and response are not interleaved with the sends of other threads.
                    _clientTraceHandler.HandleRequestSend(deviceAddress, requestHeader, func, dataBuffer.Length, dataBuffer);
                    xnpClientResult = (XnpClientResult)XnpClientApi.XnpSendRequest(LinkHandle, deviceAddress, dataBuffer.Length, dataBuffer, out responseBufferLength, rawResponseBuffer, includeInTraffic ? 1 : 0);
                    _clientTraceHandler.HandleResponseReceive(deviceAddress, responseBufferLength, rawResponseBuffer);
                }

                // A length of 0 means nothing came back, and only the native result code can be
                // reported.
                if (responseBufferLength > 0)
                {
                    // The stream spans the whole 65535-byte buffer, not just the response, so
                    // completeness is checked against responseBufferLength instead of the stream
                    // length.
                    using (var readStream = new MemoryStream(rawResponseBuffer))
                    {
                        using (var reader = new BinaryReader(readStream))
                        {
                            // Parse response header
                            responseHeader.ParseBinaryStream(reader);

                            // Check if response was ok
                            if (responseHeader.RequestStatus == RequestStatus.OK && xnpClientResult == XnpClientResult.Ok)
                            {
                                // A null result means no loaded protocol type matched the header's
                                // interface and message ids, and the error lists the names of the
                                // loaded assemblies to help find the cause.
                                var funcData = ParseData(responseHeader, reader);
                                if (funcData == null)
                                {
                                    var loadedAssembliesString = string.Empty;
                                    foreach (var assembly in LoadedAssemblies)
                                    {
                                        if (loadedAssembliesString.Length > 0)
                                        {
                                            loadedAssembliesString += ", ";
                                        }
                                        loadedAssembliesString += assembly.GetName().Name;
                                    }
                                    var str = $"Parse error while parsing response, could not find message [{responseHeader.InterfaceId}:{responseHeader.MessageId}] in the loaded protocol assemblies <{loadedAssembliesString}>";
                                    return new RequestInfo(RequestStatus.InternalError, new GenericError(1, str));
                                }

                                // The payload must end exactly at the response length; for
                                // example, a parse that stops at 40 of 44 bytes is treated as a
                                // parse error, not as success.
                                if (reader.BaseStream.Position == responseBufferLength)
                                {
                                    // Only IResponseData objects are returned as responses; an
                                    // event or request type with matching ids is rejected.
                                    if (funcData is IResponseData)
                                    {
                                        responseData = funcData as IResponseData;
                                        return new RequestInfo(responseHeader);
                                    }
                                    var str = $"Parse error while parsing response, funcData is not a IResponseData, func data is a {funcData.Func_Name}, header is {responseHeader.Dump()}";
                                    return new RequestInfo(RequestStatus.InternalError, new GenericError(1, str));
                                }
                                else
                                {
                                    var str = $"Parse error while parsing response, stream position ({reader.BaseStream.Position}) differs from response length ({responseBufferLength}) after parse.";
                                    return new RequestInfo(RequestStatus.InternalError, new GenericError(1, str));
                                }
                            }
                            // The error path is reached when the header status or the native
                            // result is not OK; any error body is read after the header's
                            // DataOffset.
                            var errorResponseData = new GenericError();
                            if (responseHeader.DataOffset > 0)
                            {
                                reader.BaseStream.Position += responseHeader.DataOffset;
                            }
                            if (responseBufferLength > reader.BaseStream.Position)
                            {
                                // if there is any data left parse it as an error
                                errorResponseData.ParseBinaryStream(reader);

                                if (reader.BaseStream.Position == responseBufferLength)
                                {
                                    // The returned status is the header's status, so a failure
                                    // reported by the device keeps its own status code along with
                                    // the parsed error.
                                    return new RequestInfo(responseHeader.RequestStatus, errorResponseData, responseHeader.CommandHandle);
                                }

                                string str = $"Parse error while parsing error response, stream position ({reader.BaseStream.Position}) differs from response length ({responseBufferLength}) after parse.";
                                return new RequestInfo(responseHeader.RequestStatus, new GenericError(0, str), responseHeader.CommandHandle);
                            }


                            // When there is no error body, a native OK makes the fault a
                            // BadRequest; a native failure becomes BadResponse carrying the native
                            // code cast to a byte.
                            if (xnpClientResult == XnpClientResult.Ok)
                            {
                                var str = "Parse failed, error response is missing.";
                                return new RequestInfo(RequestStatus.BadRequest, new GenericError(0, str),
                                                       responseHeader.CommandHandle);
                            }
                            else
                            {
                                var str = $"Parse of response failed, error response is missing. Return code: {xnpClientResult} {XnpClientApi.ParseXnpClientResult(xnpClientResult)}";
                                return new RequestInfo(RequestStatus.BadResponse, new GenericError((byte)xnpClientResult, str),
                                                       responseHeader.CommandHandle);
                            }
                        }
                    }
                }
                else
                {
                    // The native result is cast to a byte for GenericError, and the header's
                    // CommandHandle here is whatever the unparsed header holds.
                    string str = string.Format("XnpClientApi.XnpSendRequest call failed. Code: {0} {1}", xnpClientResult, XnpClientApi.ParseXnpClientResult(xnpClientResult));
                    return new RequestInfo(RequestStatus.BadResponse, new GenericError((byte)xnpClientResult, str),
                                           responseHeader.CommandHandle);
                }
            }
        }

        /// <summary>
        /// Sends event from client to device
        /// </summary>
        /// <param name="eventData"></param>
        /// <param name="handle"></param>
        /// <param name="deviceAddress"></param>
        public virtual IRequestInfo SendEvent(IEventData eventData, int handle, uint deviceAddress)
        {
            // Public events from a client always use the ClientEvent message type; DeviceEvent is
            // used only by SendDeviceEvent.
            return SendEvent(eventData, handle, deviceAddress, FiMessageType.ClientEvent);
        }

        /// <summary>
        /// Sends an event of the given message type to a device
        /// </summary>
        private IRequestInfo SendEvent(IEventData eventData, int handle, uint deviceAddress, FiMessageType messageType)
        {
            // Verify that link is connected
            if (!_isLinkConnected)
            {
                string str = $"Can not send {eventData}, link is not connected.";
                return new RequestInfo(RequestStatus.InternalError, new GenericError(1, str));
            }

            var func = eventData as DeviceFuncBase;

            // Events use the same timeout rules as requests, but the default is 5 seconds, and
            // TimeoutOffset is added with the same clamp at 65535.
            ushort rawTimeOut = DefaultEventTimeoutSec;
            if (_useInfiniteTimeoutOnRequest)
            {
                rawTimeOut = ushort.MaxValue;
            }
            else if (eventData is DeviceMethodBase deviceMethodBase && deviceMethodBase.DefaultTimeOut != 0)
            {
                rawTimeOut = deviceMethodBase.DefaultTimeOut;
            }

            if (rawTimeOut + TimeoutOffset > ushort.MaxValue)
            {
                rawTimeOut = ushort.MaxValue;
            }
            else
            {
                rawTimeOut += TimeoutOffset;
            }

            if (func == null)
            {
                // Unlike SendRequest, events skip the registration check; only a live link and a
                // DeviceFuncBase payload are required.
                throw new Exception("XnpSendEvent: Invalid client event object.");
            }

            FiHeader eventHeader;
            switch (messageType)
            {
                case FiMessageType.DeviceEvent:
                    eventHeader = CreateDeviceEventHeader(func.Func_InterfaceId, func.Func_Id, handle, rawTimeOut);
                    break;
                case FiMessageType.ClientEvent:
                    eventHeader = CreateClientEventHeader(func.Func_InterfaceId, func.Func_Id, handle, rawTimeOut);
                    break;
                default:
                    throw new Exception("XnpSendEvent: Unsupported message type.");
            }

            // The result starts as a success built from the header and is replaced only when the
            // native send fails; no response is awaited.
            IRequestInfo reqInfo = new RequestInfo(eventHeader);

            var data = new ICalrivoTypeSerialize[] { eventHeader, func };

            using (var writeStream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(writeStream))
                {
                    foreach (var item in data)
                    {
                        item?.ToBinaryStream(writer);
                    }

                    var dataBuffer = writeStream.ToArray();

                    XnpClientResult xnpClientResult;
                    lock (TransmitGuard)
                    {
                        _clientTraceHandler.HandleClientEventSend(deviceAddress, eventHeader, func, dataBuffer.Length, dataBuffer);
                        // Unlike registration requests, events are always sent with the traffic
                        // flag set to 1.
                        xnpClientResult = (XnpClientResult)XnpClientApi.XnpSendEvent(LinkHandle, deviceAddress, dataBuffer.Length, dataBuffer, 1);
                    }

                    if (xnpClientResult != XnpClientResult.Ok)
                    {
                        string str = $"XnpClientApi.XnpSendEvent call failed: {xnpClientResult} {XnpClientApi.ParseXnpClientResult(xnpClientResult)}";
                        reqInfo = new RequestInfo(RequestStatus.BadResponse, new GenericError((byte)xnpClientResult, str));
                    }
                }
            }

            return reqInfo;
        }

        /// <summary>
        ///  Sets up connection to the specified device.
        /// </summary>
        public virtual IRequestInfo SetupConnectionToDevice(uint deviceAddress)
        {
            try
            {
                // Exceptions from the native setup call are turned into InternalError with code 1;
                // success returns a default RequestInfo.
                SetupXnpConnection(deviceAddress);
            }
            catch (Exception e)
            {
                return new RequestInfo(RequestStatus.InternalError, new GenericError(1, e.Message));
            }

            return new RequestInfo();
        }

        /// <summary>
        /// Removes connection to the specified device
        /// </summary>
        public virtual IRequestInfo RemoveConnectionToDevice(uint deviceAddress)
        {
            try
            {
                // Exceptions from the native delete call are turned into InternalError in the same
                // way.
                DeleteXnpConnection(deviceAddress);
            }
            catch (Exception e)
            {
                return new RequestInfo(RequestStatus.InternalError, new GenericError(1, e.Message));
            }

            return new RequestInfo();
        }

        /// <summary>
        /// 0 means no link; it is set in ConnectLink and zeroed by DisconnectLink or when
        /// activation returns no address.
        /// </summary>
        public virtual uint LinkHandle { get; private set; }

        #endregion

        #region Interface IXnpClientDebug implmentation

        /// <summary>
        /// This function is for setting the raw communication callbacks
        /// It has no effect until after a call to connect is made
        /// </summary>
        public virtual void SetRawCallbacks(XnpClientApi.XnpRawReceiveCallback rawReceiveCallback, XnpClientApi.XnpRawSendCallback rawSendCallback)
        {
            // The delegates are kept in fields so they stay reachable while native code holds
            // them; they are registered against the current LinkHandle, and ConnectLink does not
            // register them again on a new handle.
            _xnpRawReceiveCallback = rawReceiveCallback;
            _xnpRawSendCallback = rawSendCallback;

            XnpClientApi.CallSetRawCallbacks(LinkHandle, _xnpRawReceiveCallback, _xnpRawSendCallback);
        }

        /// <summary>
        /// Enables client traffic trace.
        /// </summary>
        public bool AppendClientTrafficTrace
        {
            // These trace properties only forward to _clientTraceHandler; the traces are started
            // in ConnectLink and stopped in DisconnectLink.
            get => _clientTraceHandler.AppendClientTrafficTrace;
            set => _clientTraceHandler.AppendClientTrafficTrace = value;
        }

        /// <summary>
        /// Sets the file to be used when client traffic trace is enabled.
        /// </summary>
        public virtual string ClientTrafficTraceFile
        {
            get => _clientTraceHandler.ClientTrafficTraceFile;
            set => _clientTraceHandler.ClientTrafficTraceFile = value;
        }

        /// <summary>
        /// Adds/removes XnpClient trace data in clientTraceFile global variable.
        /// </summary>
        public bool AppendClientTrace
        {
            get => _clientTraceHandler.AppendClientTrace;
            set => _clientTraceHandler.AppendClientTrace = value;
        }

        /// <summary>
        /// Defines filename used by enableClientTrace()
        /// </summary>
        public string ClientTraceFile
        {
            get => _clientTraceHandler.ClientTraceFile;
            set => _clientTraceHandler.ClientTraceFile = value;
        }

        #endregion

        #region Interface IXnpClientTest implementation

        /// <summary>
        /// Sends event from device to device, normally this is not used by clients.
        /// </summary>
        public virtual IRequestInfo SendDeviceEvent(IEventData eventData, int handle, uint toAddress)
        {
            // Builds a DeviceEvent header instead of a ClientEvent header; everything else is the
            // same as SendEvent.
            return SendEvent(eventData, handle, toAddress, FiMessageType.DeviceEvent);
        }

        /// <summary>
        /// Ping time in milliseconds, used instead of the default 9000 when UsePingOverride is set
        /// </summary>
        public virtual uint PingTime { get; set; }

        /// <summary>
        /// Use ping override, this will use PingTime when the link is created
        /// </summary>
        public virtual bool UsePingOverride { get; set; }
        #endregion

        /// <summary>
        /// Sets the traffic callback
        /// </summary>
        public void SetTrafficCallback(XnpTrafficCallback cb)
        {
            // Traffic, trace-active and trace-event callbacks are all stored by
            // _clientTraceHandler, not by this class.
            _clientTraceHandler.SetTrafficCallback(cb);
        }

        /// <summary>
        /// Sets the IsTraceActive callback
        /// </summary>
        public void SetIsTraceActiveCallback(XnpClientApi.XnpClientIsTraceActiveCallback cb)
        {
            _clientTraceHandler.SetIsTraceActiveCallback(cb);
        }

        /// <summary>
        /// Sets the TraceEvent callback
        /// </summary>
        public void SetTraceEventCallback(XnpClientApi.XnpClientTraceEventCallback cb)
        {
            _clientTraceHandler.SetTraceEventCallback(cb);
        }

        /// <summary>
        /// Dispose Client
        /// </summary>
        public virtual void Dispose()
        {
            // Finalization is suppressed because Dispose(true) has already closed the link.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose Client
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Closes only the native link: there is no unregister request and no
                // ConnectionState change, and _disposed stops a second close.
                DisconnectLink();
            }

            _disposed = true;
        }

        /// <summary>
        /// Update the connection status
        /// </summary>
        private void UpdateConnectionStatus()
        {
            // Mapping: fully connected gives Connected; Connect not in effect gives Disconnected;
            // Connect in effect but not fully connected, for example after link loss, gives
            // LinkDown.
            if (IsConnected)
            {
                ConnectionState = XnpConnectionState.Connected;
            }
            else if (!_isConnectCalled)
            {
                ConnectionState = XnpConnectionState.Disconnected;
            }
            else
            {
                ConnectionState = XnpConnectionState.LinkDown;
            }
        }

        /// <summary>
        /// Parses and sends events to DeviceEvent.
        /// </summary>
        private void XnpEventHandler(uint deviceAddress, int length, byte[] buffer)
        {
            // Called by native code for each incoming event; the buffer is wrapped as it is, and
            // length is the event size that is compared against the stream position.
            using (var reader = new BinaryReader(new MemoryStream(buffer)))
            {
                var header = new FiHeader();

                try
                {
                    // A header that cannot be parsed is still delivered, as a ProtocolError
                    // ErrorEvent together with the raw buffer.
                    header.ParseBinaryStream(reader);
                }
                catch (Exception e)
                {
                    header.RequestStatus = RequestStatus.ProtocolError;
                    OnDeviceEvent(deviceAddress, header, new ErrorEvent(header, new GenericError(0, e.Message)), length, buffer);
                    return;
                }

                if (header.RequestStatus == RequestStatus.OK)
                {
                    try
                    {
                        // Exceptions from the payload parse and from DeviceEvent subscribers are
                        // both caught here, so a throwing subscriber receives a second
                        // ProtocolError event for the same data.
                        OnDeviceEvent(deviceAddress, header, ParseData(header, reader), length, buffer);
                    }
                    catch (Exception e)
                    {
                        header.RequestStatus = RequestStatus.ProtocolError;
                        OnDeviceEvent(deviceAddress, header, new ErrorEvent(header, new GenericError(0, e.Message)), length, buffer);
                    }
                }
                else
                {
                    GenericError errorEventData = new GenericError();
                    if (header.DataOffset > 0)
                    {
                        // The error body starts after the header's DataOffset, the same layout as
                        // error responses in SendRequest.
                        reader.BaseStream.Position += header.DataOffset;
                    }
                    ErrorEvent eventData;
                    // With no bytes left after the offset, the event carries a fixed error saying
                    // the error body is missing.
                    if (length > reader.BaseStream.Position)
                    {
                        try
                        {
                            try
                            {
                                // if there is any data left parse it as an error
                                errorEventData.ParseBinaryStream(reader);
                            }
                            catch (Exception ex)
                            {
                                // If the error body fails to parse, a ProtocolError event is
                                // delivered at once and the code then carries on to the length
                                // check, so a second ErrorEvent follows.
                                header.RequestStatus = RequestStatus.ProtocolError;
                                OnDeviceEvent(deviceAddress, header, new ErrorEvent(header, new GenericError(0, ex.Message)), length, buffer);
                            }
                            // The error body must end exactly at the event length; otherwise the
                            // event carries a message with both positions instead of the parsed
                            // error.
                            if (reader.BaseStream.Position == length)
                            {
                                eventData = new ErrorEvent(header, errorEventData);
                            }
                            else
                            {
                                var msg = string.Format("Parse error while parsing error event, stream position ({0}) differs from event length ({1}) after parse.", reader.BaseStream.Position, length);
                                eventData = new ErrorEvent(header, new GenericError(0, msg));
                            }
                        }
                        catch (Exception e)
                        {
                            eventData = new ErrorEvent(header, new GenericError(0, e.Message));
                        }
                    }
                    else
                    {
                        const string str = "Parse failed, error response is missing.";
                        eventData = new ErrorEvent(header, new GenericError(0, str));
                    }
                    // deliver to client
                    OnDeviceEvent(deviceAddress, header, eventData, length, buffer);
                }
            }
        }


        /// <summary>
        /// Sends events to DeviceEvent.
        /// </summary>
        private void OnDeviceEvent(uint deviceAddress, FiHeader fiHeader, DeviceFuncBase funcData, int eventBufferLength, byte[] eventBuffer)
        {
            // Simplify the usage of XnpClient by not triggering event if we are not subscribing.
            if (DeviceEvent != null)
            {
                // Events are traced only when someone subscribes to DeviceEvent, and subscribers
                // run synchronously on the native callback thread.
                _clientTraceHandler.HandleServerEventReceive(deviceAddress, fiHeader, funcData, eventBufferLength, eventBuffer);

                DeviceEvent(deviceAddress, fiHeader, funcData);
            }
        }

        /// <summary>
        /// Handles link status changes
        /// </summary>
        private void XnpConnectHandler(uint connectionStatus)
        {
            // A status of 0 means the link is gone: the link, registration and full-connection
            // flags are all cleared, and ConnectionState becomes LinkDown only while Connect is
            // still in effect.
            if (connectionStatus == 0)
            {
                _isLinkConnected = false;
                _isRegisteredToSupervisor = false;
                _isFullyConnected = false;

                if (_isConnectCalled)
                {
                    UpdateConnectionStatus();
                }
            }
            else
            {
                // Only try to reconnect if we have a link when trying to connect.
                if (!_isInConnectFunction)
                {
                    _isLinkConnected = true;
                    ThreadPool.QueueUserWorkItem(obj =>
                    {
                        Reconnect();
                    });
                }
            }
        }

        private void Reconnect()
        {
            IRequestInfo requestInfo;
            try
            {
                // The checks are made inside the lock, so a Reconnect queued during a running
                // Connect waits for it and then returns once Connect has set _isFullyConnected.
                lock (TransmitGuard)
                {
                    if (_isFullyConnected || !_isConnectCalled)
                    {
                        return;
                    }

                    // Use do while to guarantee that reconnect will be attempted at least once, e.g. re-open UDP socket.
                    do
                    {
                        // The do/while makes at least one attempt, and it repeats only while the
                        // result is Timeout, the link is still up and Connect is still in effect;
                        // any other failure ends the loop.
                        requestInfo = SetupInstrumentConnection(true); // this will block
                        ThrowIfCanceled();
                        if (requestInfo.IsOk)
                        {
                            // OnReconnect runs only when supervisor setup succeeded, and its
                            // result decides the outcome in the same way OnConnect does for
                            // Connect.
                            requestInfo = OnReconnect();
                        }

                        ThrowIfCanceled();
                    } while (requestInfo.Status == RequestStatus.Timeout && _isLinkConnected && _isConnectCalled);
                }
            }
            catch (ConnectionCanceledException)
            {
                requestInfo = new RequestInfo(RequestStatus.Canceled);
            }
            catch (Exception e)
            {
                requestInfo = new RequestInfo(RequestStatus.InternalError, new GenericError(1, e.Message));
            }

            if (_isConnectCalled)
            {
                // A link that dropped again during the attempt leaves the state at LinkDown and
                // waits for the next link-up callback; any other failure goes through Disconnect
                // and ends the session.
                if (requestInfo.IsOk || (!_isLinkConnected))
                {
                    if (requestInfo.IsOk)
                    {
                        _isFullyConnected = true;
                    }
                    UpdateConnectionStatus();
                }
                else
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Trigger connection changed event.
        /// </summary>
        protected virtual void OnConnectionStateChanged()
        {
            if (ConnectionEvent != null)
            {
                // Each subscriber receives a new XnpConnectionInfo built from the current field
                // value.
                ConnectionEvent(this, new XnpConnectionInfo(_connectionState));
            }
        }

        #region xnp helper functions
        private static DeviceFuncBase ParseData(FiHeader fiHeader, BinaryReader reader)
        {
            lock (reader)
            {
                // Create function
                DeviceFuncBase funcData = fiHeader.GetDeviceFuncBase();

                // Move stream head to under message id.
                if (fiHeader.DataOffset > 0)
                {
                    // The offset is skipped only when it lands inside the stream; for example,
                    // position 10 with offset 4 moves to 14, but an offset that reaches or passes
                    // the end leaves the position where it is.
                    long tmp = reader.BaseStream.Position + fiHeader.DataOffset;
                    if (tmp < reader.BaseStream.Length)
                    {
                        reader.BaseStream.Position = tmp;
                    }
                }

                // Read data from there
                if (funcData != null && reader.BaseStream.Position != reader.BaseStream.Length)
                {
                    funcData.ParseBinaryStream(reader);
                }



                return funcData;
            }
        }

        /// <summary>
        /// Creates a request header.
        /// </summary>
        private static FiHeader CreateRequestHeader(byte interfaceId, byte messageId, TU16 timeout, int handle)
        {
            // The handle is cast to a byte, so in an unchecked context a handle of 300 goes out as
            // 44; the status is always OK and the last field is 0.
            return new FiHeader(interfaceId, FiMessageType.Request, messageId, timeout, (byte)handle,
                                RequestStatus.OK, 0);
        }

        private static FiHeader CreateClientEventHeader(byte interfaceId, byte functionId, int handle, ushort timeOut)
        {
            return new FiHeader(interfaceId, FiMessageType.ClientEvent, functionId, timeOut, (byte)handle, RequestStatus.OK, 0);
        }

        private static FiHeader CreateDeviceEventHeader(byte interfaceId, byte functionId, int handle, ushort timeOut)
        {
            return new FiHeader(interfaceId, FiMessageType.DeviceEvent, functionId, timeOut, (byte)handle, RequestStatus.OK, 0);
        }

        /// <summary>
        /// This is an internal function that can be used when overriding the dll in sub classes
        /// </summary>
        public virtual void ConnectLink(XnpLinkInfo connectionInfo)
        {
            // The current handle is passed by ref to CreateLink, and oldAddress starts as the
            // current client address for XnpActivateLink, which writes the assigned address back.
            _connectionLinkHandle = LinkHandle;

            uint oldAddress = _clientAddress;

            // Any existing link is closed first, which also stops its traces and clears the client
            // address.
            if (_isLinkConnected)
            {
                DisconnectLink();
            }

            // With UsePingOverride set, PingTime is used as it stands, even when it is 0.
            uint pingTime = 9000;
            if (UsePingOverride)
            {
                pingTime = PingTime;
            }

            var callResultCreate = connectionInfo.CreateLink(_xnpEventCallback, _xnpConnectCallback,
                                                             ref _connectionLinkHandle, pingTime);

            // A non-zero result throws; Connect turns the exception into InternalError.
            if (callResultCreate != 0)
            {
                var message = String.Format("XnpClientApi.XnpCreateLink call failed: {0}",
                                            XnpClientApi.ParseXnpClientResult(callResultCreate));

                throw new Exception(message);
            }

            // LinkHandle is published before activation so that the client trace can start on the
            // new handle.
            LinkHandle = _connectionLinkHandle;

            _clientTraceHandler.InitClientTrafficTrace();
            _clientTraceHandler.InitClientTrace(LinkHandle);

            var callResultActivate = XnpClientApi.XnpActivateLink(_connectionLinkHandle,
                                                                   connectionInfo.ConnectionTimeoutMs, ref oldAddress);

            if (callResultActivate != 0)
            {
                string message = $"XnpClientApi.XnpActivateLink call failed: {XnpClientApi.ParseXnpClientResult(callResultActivate)}";

                throw new Exception(message);
            }

            // Check if the active link call succeeded
            if (oldAddress == 0)
            {
                DisconnectLink();

                string message = $"XnpClientApi.XnpActivateLink call returned client address: {oldAddress}";

                throw new Exception(message);
            }

            LinkHandle = _connectionLinkHandle;
            _connectionLinkHandle = 0;

            // The address is stored as ushort, so only its low 16 bits are kept.
            _clientAddress = (ushort)oldAddress;
            TimeoutOffset = connectionInfo.TimeoutOffset;

            // Set last, so SendRequest and SendEvent refuse to send until the link is fully
            // activated and addressed.
            _isLinkConnected = true;
        }

        public virtual XnpClientResult SwitchLinkTo(XnpLinkInfo newConnectionInfo)
        {
            uint pingTime = 9000;
            if (UsePingOverride)
            {
                pingTime = PingTime;
            }

            // The existing LinkHandle is moved to the new link info; a non-OK result is returned
            // at once, without waiting.
            var result = (XnpClientResult)newConnectionInfo.SwitchTo(LinkHandle, newConnectionInfo.ConnectionTimeoutMs, pingTime);

            if (result != XnpClientResult.Ok) return result;

            var stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();
            // Polls every 200 ms until Reconnect, on another thread, reports Connected or
            // ConnectionTimeoutMs runs out; a 3000 ms timeout allows about 15 polls.
            while (ConnectionState != XnpConnectionState.Connected && stopwatch.ElapsedMilliseconds < newConnectionInfo.ConnectionTimeoutMs)
            {
                Thread.Sleep(200);
            }

            if (ConnectionState != XnpConnectionState.Connected)
            {
                return XnpClientResult.NotConnected;
            }
            return XnpClientResult.Ok;
        }

        /// <summary>
        /// This is an internal function that can be used when overriding the dll in sub classes
        /// </summary>
        public virtual void DisconnectLink()
        {
            if (LinkHandle != 0)
            {
                // Traces are stopped before the native disconnect, and _isLinkConnected is cleared
                // below even when there was no handle.
                _clientTraceHandler.DisableClientTrace();
                _clientTraceHandler.DisableClientTrafficTrace();

                XnpClientApi.XnpDisconnectLink(LinkHandle);
                LinkHandle = 0;
                _clientAddress = 0;
            }
            _isLinkConnected = false;
        }

        public virtual void SetupXnpConnection(uint deviceAddress)
        {
            // Passes null as the last argument and throws on any non-zero result, so callers
            // decide whether that becomes an error result.
            var resultXnp = XnpClientApi.CallXnpSetupConnection(LinkHandle, deviceAddress, null);

            if (resultXnp != 0)
            {
                var message = String.Format("XnpClientApi.CallXnpSetupConnection call failed: {0}",
                                            XnpClientApi.ParseXnpClientResult(resultXnp));
                throw new Exception(message);
            }
        }

        /// <summary>
        /// Connection Test method
        /// </summary>
        public virtual IRequestInfo ConnectTestConnection(XnpLinkInfo linkInfo, InstrumentAccessLevel accessLevel, AccessLevelCallback accessLevelCallback, PinPukCallback pinPukCallback)
        {
            // The level is stored before Connect so the unlock in SetupInstrumentConnection and
            // any later Reconnect use it; Connect's result is returned whether or not it is OK.
            AccessLevel = accessLevel;
            IRequestInfo requestInfo = Connect(linkInfo, accessLevelCallback, pinPukCallback);

            if (!requestInfo.IsOk)
            {
                return requestInfo;
            }

            return requestInfo;
        }

        private void DeleteXnpConnection(uint deviceAddress)
        {
            // Throws on any non-zero native result; Disconnect and RemoveConnectionToDevice are
            // the callers.
            var resultXnp = XnpClientApi.XnpDeleteConnection(LinkHandle, deviceAddress);

            if (resultXnp != 0)
            {
                var message = String.Format("XnpClientApi.XnpDeleteConnection call failed: {0}",
                                            XnpClientApi.ParseXnpClientResult(resultXnp));
                throw new Exception(message);
            }
        }

        public virtual ProtocolVersion GetLinkProtocol()
        {
            // The tag and number are taken as the native call returns them, with no check of its
            // result.
            XnpClientApi.CallXnpGetServerProtocolInfo(LinkHandle, out string tag, out ushort number);
            return new ProtocolVersion(tag, number);
        }

        #region DeviceSetupHalper Interaction
        /// <summary>
        /// These members forward to the static DeviceSetupHelper, so their lists and loaded
        /// assemblies are shared by all clients; LoadedAssemblies returns a copy made by ToList.
        /// </summary>
        public virtual List<string> AdditionalAssemblyPaths => DeviceSetupHelper.AdditionalAssemblyPaths;

        public virtual List<string> AdditionalAssemblySearchPatterns => DeviceSetupHelper.AdditionalAssemblySearchPatterns;

        public virtual List<Assembly> LoadedAssemblies => DeviceSetupHelper.LoadedAssemblies.ToList();

        public virtual void ReloadAssemblies()
        {
            DeviceSetupHelper.Reload();
        }

        /// <summary>
        /// Find protocol assemblies in specified paths.
        /// </summary>
        public virtual List<Assembly> FindProtocolAssemblies(List<string> paths, string searchPattern)
        {
            var assemblies = new List<Assembly>();
            // Each path becomes a DirectoryInfo, and the null version filter accepts assemblies of
            // any version.
            DeviceSetupHelper.GetProtocolAssemblies(paths.Select(path => new DirectoryInfo(path)).ToArray(), ref assemblies, searchPattern, null);
            return assemblies;
        }

        /// <summary>
        /// Will load an assembly.
        /// This function is useful if versioning is not a requirement.
        /// </summary>
        public void LoadAssembly(Assembly assembly)
        {
            DeviceSetupHelper.Load(assembly);
        }

        /// <summary>
        /// Loads the specified protocol version.
        /// </summary>
        public virtual bool LoadProtocol(string versionTag, int versionNumber)
        {
            return LoadProtocolAssembly(versionTag, versionNumber);
        }
        #endregion



        /// <summary>
        /// Static, so requests, events, connects and reconnects of every instance in the process
        /// are serialized through this one lock.
        /// </summary>
        private static readonly object TransmitGuard = new object();

        /// <summary>
        /// Loads a VersionTag into memory, and determines all referenece assemblies.
        /// </summary>
        /// <param name="versionTag">The protocol version to load</param>
        /// <param name="versionNumber">The protocol version number to load</param>
        /// <param name="loadAnyCompatibleAssembly">Specifies if instead of requiring a perfect match, a version that can be cast to the specified version should be loaded.</param>
        public static bool LoadProtocolAssembly(string versionTag, int versionNumber, bool loadAnyCompatibleAssembly = false)
        {
            // The extra search patterns are cleared and the helper is reloaded before searching,
            // which changes the shared assembly state for every client.
            DeviceSetupHelper.AdditionalAssemblySearchPatterns.Clear();

            DeviceSetupHelper.Reload();

            VersionTagAttribute versionTagAttribute = new VersionTagAttribute(versionTag, versionNumber);
            var paths = DeviceSetupHelper.GetAvailablePaths();

            List<Assembly> assemblies = new List<Assembly>();
            List<Assembly> referenceAssemblies = new List<Assembly>();

            if (loadAnyCompatibleAssembly)
            {
                List<Assembly> allAssemblies = new List<Assembly>();
                DeviceSetupHelper.GetProtocolAssemblies(paths, ref allAssemblies, "Brimeto*.dll", null);

                foreach (var assembly in allAssemblies)
                {
                    // In compatible mode an assembly matches only if it has exactly one VersionTag
                    // with the same tag and a number no lower than asked; for example, asking for
                    // number 3 accepts number 5, rejects number 2, and rejects any assembly with
                    // two tags.
                    var versionTagAttributes = (VersionTagAttribute[])assembly.GetCustomAttributes(typeof(VersionTagAttribute), false);

                    if (versionTagAttributes.Length == 1 && versionTagAttributes[0].Tag == versionTag && versionTagAttributes[0].Number >= versionNumber)
                        assemblies.Add(assembly);
                }
            }
            else
            {
                // In exact mode the helper is given the requested tag and number as its only
                // filter.
                DeviceSetupHelper.GetProtocolAssemblies(paths, ref assemblies, "Brimeto*.dll", new List<VersionTagAttribute>() { versionTagAttribute });
            }

            foreach (var assembly in assemblies)
            {
                // Each reference tag of a matched assembly adds the assemblies it names to one
                // shared list, which is loaded only after all matched assemblies have been loaded.
                var refAttributes = (ReferenceVersionTagAttribute[])assembly.GetCustomAttributes(typeof(ReferenceVersionTagAttribute), false);

                foreach (var refAttribute in refAttributes)
                {
                    DeviceSetupHelper.GetProtocolAssemblies(paths, ref referenceAssemblies, "Brimeto*.dll", new List<VersionTagAttribute>() { refAttribute.VersionTag });
                }

                DeviceSetupHelper.LoadAssembly(assembly);
            }

            foreach (var assembly in referenceAssemblies)
            {
                DeviceSetupHelper.LoadAssembly(assembly);
            }

            // Only matched assemblies count toward the result; finding reference assemblies alone
            // still returns false.
            bool anyAssemblyLoaded = assemblies.Any();

            return anyAssemblyLoaded;
        }

        #endregion

        #region protected class ConnectionCanceledException
        /// <summary>
        /// Subclasses can call the protected ThrowIfCanceled from OnConnect or OnReconnect; Connect
        /// and Reconnect catch this exception and report RequestStatus.Canceled.
        /// </summary>
        protected class ConnectionCanceledException : Exception
        {
            public ConnectionCanceledException() { }
        }
        #endregion
    }
}
