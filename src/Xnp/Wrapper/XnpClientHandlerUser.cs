/*
 * Connects to the instrument as a user-level client, drives it to the Run state and keeps one
 * GenericDeviceHandler for each device the instrument reports. AddDevice, RemoveDevice and the
 * subscription methods always update the stored request list and subscription flags. While
 * connected, they also send the register, unregister, subscribe or unsubscribe request right away;
 * while disconnected, only the stored state changes, and the next prepare sends it. Connect and
 * reconnect run the same prepare sequence: send the request, wait for the completion event, check
 * its state and client id, then pair each reported device with an existing handler or a new one. A
 * disconnect clears the requested device list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.InstrumentConnect;
using Brimeto.Core.Supervisor;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Wrapper.Reflection;

namespace Brimeto.Xnp.Wrapper
{
    internal class XnpClientHandlerUser : XnpClientHandlerBase, IXnpClientUser
    {
        #region Private Members

        /// <summary>
        /// Makes Dispose idempotent, so the base cleanup runs once whether Dispose is reached from
        /// the finalizer or from an explicit call.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Flags sent with every Prepare_Request. AddSubscriptions and RemoveSubscriptions change
        /// them even while disconnected, so the next prepare carries the current set.
        /// </summary>
        private SubscriptionFlag _subscriptions;
        private readonly TU32 _sessionTimeout;
        /// <summary>
        /// Devices this client asked for, sent in every Prepare_Request. AddDevice and RemoveDevice
        /// lock on this list.
        /// </summary>
        private readonly TArray<DeviceInstance> _requestedDevices = new TArray<DeviceInstance>();

        /// <summary>
        /// Handlers for devices the instrument reported or the supervisor registered.
        /// PrepareInstrument and RemoveDevice lock on this list.
        /// </summary>
        private readonly List<GenericDeviceHandler> _deviceHandlers = new List<GenericDeviceHandler>();

        /// <summary>
        /// Match predicate in which a serial number of 0 is a wildcard. For example, DeviceMatch(3,
        /// 0) matches both (3, 1234) and (3, 99), while DeviceMatch(3, 1234) matches only (3,
        /// 1234).
        /// </summary>
        private class DeviceMatch
        {
            private readonly TU8 _deviceType;
            private readonly TU32 _serialNumber;

            public DeviceMatch(TU8 deviceType, TU32 serialNumber)
            {
                _deviceType = deviceType;
                _serialNumber = serialNumber;
            }

            public bool IsMatchingDevice(DeviceInstance device)
            {
                bool isMatch;
                if (_serialNumber == 0)
                {
                    isMatch = (_deviceType == device.Type);
                }
                else
                {
                    isMatch = ((_deviceType == device.Type) && (_serialNumber == device.Serial));
                }

                return (isMatch);
            }

            /// <summary>
            /// Applies the same wildcard rule to a handler, comparing against its ActorType and
            /// SerialNumber.
            /// </summary>
            public bool IsMatchingDevice(IXnpDeviceHandler deviceHandler)
            {
                bool isMatch;
                if (_serialNumber == 0)
                {
                    isMatch = (_deviceType == deviceHandler.ActorType);
                }
                else
                {
                    isMatch = ((_deviceType == deviceHandler.ActorType) && (_serialNumber == deviceHandler.SerialNumber));
                }

                return (isMatch);
            }
        }
        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Defaults to diagnostics, satellite, plot-completed and firmware-state-changed events.
        /// </summary>
        public XnpClientHandlerUser(String clientName, UInt32 sessionTimeout)
            : this(clientName, sessionTimeout, SubscriptionFlag.Diagnostics | SubscriptionFlag.Sats | SubscriptionFlag.PlotCompleted | SubscriptionFlag.FwStateChanged)
        {
        }

        public XnpClientHandlerUser(String clientName, UInt32 sessionTimeout, SubscriptionFlag initialSubscriptions)
            : base(clientName)
        {
            _sessionTimeout = sessionTimeout;
            _subscriptions = initialSubscriptions;

            AccessLevel = InstrumentAccessLevel.User;
        }

        /// <summary>
        /// Passes false so the base class knows the call comes from the finalizer and not from an
        /// explicit Dispose.
        /// </summary>
        ~XnpClientHandlerUser()
        {
            Dispose(false);
        }

        #endregion

        #region Overrides

        private IRequestInfo PrepareInstrument()
        {
            // Asks for the Run state and carries the client name, current subscription flags,
            // session timeout and the full requested device list.
            var request = new Prepare_Request(Name, (uint)_subscriptions, StateId.Run, _sessionTimeout, _requestedDevices);

            Prepare_Response response;
            // The same handle is passed to WaitForEvent, which ties the completion event to this
            // request.
            byte handle = SupervisorHandler.GetNextHandleId();

            IRequestInfo requestInfo = SupervisorHandler.SendRequest(handle, request, out response);
            if (requestInfo.IsOk)
            {
                IEventData eventData;
                // Waits up to 45000 ms. If no event arrives, or the event is of another type, the
                // cast below yields null and the timeout error is returned.
                SupervisorHandler.WaitForEvent(handle, 45000, out eventData);
                var completeEvent = eventData as PrepareComplete_Event;
                if (completeEvent == default(PrepareComplete_Event))
                {
                    return new RequestInfo(RequestStatus.InternalError,
                                                  new GenericError(0, string.Format("PrepareCompleteEvent timed out after {0} seconds", 45)));
                }
                else
                {
                    // The instrument must report Run and echo this client's name; either mismatch
                    // returns an error before any handler is touched.
                    if (completeEvent.CurrentState != StateId.Run)
                    {
                        return new RequestInfo(RequestStatus.InternalError, new GenericError(0, string.Format("Current state {0} does not equal desired state {1}", completeEvent.CurrentState, StateId.Run)));
                    }
                    else if (!String.Equals(completeEvent.ClientId, Name))
                    {
                        return new RequestInfo(RequestStatus.InternalError, new GenericError(0, string.Format("Client ID in prepare response '{0}' does not equal client ID in request '{1}'", completeEvent.ClientId, Name)));
                    }
                    else
                    {
                        lock (_deviceHandlers)
                        {
                            foreach (DeviceHandlerInfo devHandler in completeEvent.Devices)
                            {
                                // A zero state or a zero address skips that device. The devices
                                // after it are still processed.
                                if ((devHandler.CurrentState == 0) || (devHandler.DeviceHandlerAddress.Value == 0))
                                {
                                    System.Console.WriteLine("Device handler address was invalid in response from prepare");
                                    continue;
                                }

                                var matcher = new DeviceMatch(devHandler.DeviceHandlerInstance.Type, devHandler.DeviceHandlerInstance.Serial);
                                // Uses the serial number from the event. If that serial is 0, the
                                // first handler of that type matches.
                                int index = _deviceHandlers.FindIndex(matcher.IsMatchingDevice);
                                if (index >= 0)
                                {
                                    GenericDeviceHandler handler = _deviceHandlers[index];
                                    //check if there's a new address. this should never happen
                                    if (handler.Address != devHandler.DeviceHandlerAddress.Value)
                                    {
                                        // Reinitializes with the new address but keeps the
                                        // handler's existing name.
                                        handler.Initialize(this, devHandler.DeviceHandlerInstance.Type, (ushort)devHandler.DeviceHandlerAddress.Value,
                                                           devHandler.DeviceHandlerInstance.Serial, handler.Name);
                                    }

                                    // Sets up the device connection on every prepare, including a
                                    // reconnect, even when the handler already existed.
                                    requestInfo = SetupConnectionToDevice(_deviceHandlers[index].Address);

                                }
                                else
                                {
                                    var newHandler = new GenericDeviceHandler();
                                    // Falls back to "Unknown" when the type has no known name, so
                                    // a handler is never created without a name.
                                    string deviceName = DeviceSetupHelper.GetDeviceName(devHandler.DeviceHandlerInstance.Type);
                                    if (string.IsNullOrEmpty(deviceName))
                                    {
                                        deviceName = "Unknown";
                                    }
                                    newHandler.Initialize(this, devHandler.DeviceHandlerInstance.Type, (ushort)devHandler.DeviceHandlerAddress.Value,
                                        devHandler.DeviceHandlerInstance.Serial, deviceName);

                                   // The handler is added to the list whether or not setup
                                   // succeeded; the check below then stops the loop on a failure.
                                   requestInfo= SetupConnectionToDevice(newHandler.Address);
                                    _deviceHandlers.Add(newHandler);
                                }

                                if (!requestInfo.IsOk)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Runs after success and after a failed SendRequest alike; the early error returns
            // above skip it.
            ThrowIfCanceled();
            return requestInfo;
        }

        protected override IRequestInfo OnConnect()
        {
            // Connect and reconnect do the same work, so both rebuild the handler list from a
            // fresh prepare.
            return PrepareInstrument();
        }


        protected override IRequestInfo OnReconnect()
        {
            return PrepareInstrument();
        }

        protected override void OnConnectionStateChanged()
        {
            // Only a full disconnect clears the list, so any later prepare sends only the devices
            // added after that.
            if (ConnectionState == XnpConnectionState.Disconnected)
            {
                _requestedDevices.Clear();
            }
            base.OnConnectionStateChanged();
        }
        #endregion

        #region Public

        public virtual IXnpDeviceHandler GetDeviceHandler(byte deviceType, UInt32 serialNumber)
        {
            IXnpDeviceHandler foundHandler;

            // Device type 255 stands for the supervisor handler itself. It is returned when the
            // serial number is 0 or equals the supervisor's own serial, and null is returned
            // otherwise.
            if (deviceType == 255)
            {
                if ((serialNumber != 0) && (SupervisorHandler.SerialNumber != serialNumber))
                {
                    foundHandler = null;
                }
                else
                {
                    foundHandler = SupervisorHandler;
                }
            }
            else
            {
                var matcher = new DeviceMatch(deviceType, serialNumber);
                // With serial number 0 this returns the first handler of that type; null is
                // returned when none matches.
                foundHandler = _deviceHandlers.FirstOrDefault(matcher.IsMatchingDevice);
            }

            return (foundHandler);
        }

        public virtual IRequestInfo AddDevice(byte deviceType)
        {
            IXnpDeviceHandler deviceHandler;
            return AddDevice(deviceType, out deviceHandler);
        }

        public virtual IRequestInfo AddDevice(byte deviceType, out IXnpDeviceHandler deviceHandler)
        {
            // Serial number 0 requests any instance of the type.
            return AddDevice(deviceType, 0, out deviceHandler);
        }

        public virtual IRequestInfo AddDevice(byte deviceType, uint serialNumber)
        {
            IXnpDeviceHandler deviceHandler;
            return AddDevice(deviceType, serialNumber, out deviceHandler);
        }

        public virtual IRequestInfo AddDevice(byte deviceType, uint serialNumber, out IXnpDeviceHandler deviceHandler)
        {
            deviceHandler = null;

            // Rejects 0 and 255; GetDeviceHandler reserves 255 for the supervisor.
            if(deviceType == 0 || deviceType == 255)
            {
                return new RequestInfo(RequestStatus.InvalidArgument, new GenericError(0,"DeviceType of 0 or 255 is not valid"));
            }

            IRequestInfo requestInfo;

            var matcher = new DeviceMatch(deviceType, serialNumber);

            lock (_requestedDevices)
            {
                // The wildcard applies to the check in one direction only. If (3, 5) is already
                // listed, adding (3, 0) is rejected as a duplicate. If (3, 0) is listed, adding
                // (3, 5) is accepted, because DeviceMatch(3, 5) does not match the stored entry
                // with serial 0.
                if (!_requestedDevices.Exists(matcher.IsMatchingDevice))
                {
                    var requested = new DeviceInstance(deviceType, serialNumber);
                    _requestedDevices.Add(requested);
                    // When connected, the device is registered at once and its handler is kept.
                    // Otherwise, the entry waits for the next prepare and Ok is returned.
                    if (IsConnected)
                    {
                        GenericDeviceHandler newHandler;
                        requestInfo = SupervisorHandler.RegisterClientToDevice(deviceType, 0, serialNumber, out newHandler);
                        deviceHandler = newHandler;
                        if (newHandler != null)
                        {
                            _deviceHandlers.Add(newHandler);
                        }
                        else
                        {
                            _requestedDevices.Remove(requested);
                        }
                    }
                    else
                    {
                        requestInfo = new RequestInfo(RequestStatus.Ok);
                    }
                }
                else
                {
                    requestInfo = new RequestInfo(RequestStatus.InvalidArgument,
                                                  new GenericError(0, "Device is already in list"));
                }
            }

            return requestInfo;
        }

        public virtual IRequestInfo RemoveDevice(byte deviceType)
        {
            return RemoveDevice(deviceType, 0);
        }

        public virtual IRequestInfo RemoveDevice(byte deviceType, uint serialNumber)
        {
            IRequestInfo requestInfo = new RequestInfo(RequestStatus.Ok);
            var matcher = new DeviceMatch(deviceType, serialNumber);

            lock (_requestedDevices)
            {
                // With serial number 0 this removes the first requested entry of that type,
                // whatever its serial.
                int index = _requestedDevices.FindIndex(matcher.IsMatchingDevice);
                if (index >= 0)
                {
                    _requestedDevices.RemoveAt(index);

                    lock (_deviceHandlers)
                    {
                        // When disconnected, only the request entry is removed and Ok is returned.
                        // When connected but no handler matches, Ok is returned as well.
                        if (IsConnected)
                        {
                            GenericDeviceHandler handler = _deviceHandlers.FirstOrDefault(matcher.IsMatchingDevice);
                            if (handler != null)
                            {
                                requestInfo = SupervisorHandler.UnregisterClientFromDevice(handler);
                                _deviceHandlers.Remove(handler);
                            }
                        }
                    }
                }
                else
                {
                    requestInfo = new RequestInfo(RequestStatus.InvalidArgument, new GenericError(0, "Could not find a matching device."));
                }

            }

            return requestInfo;
        }
        
        public virtual IRequestInfo AddSubscriptions(SubscriptionFlag subscriptions)
        {
            // The flags are merged before sending, so they stay in the stored set even if the
            // request fails.
            _subscriptions |= subscriptions;

            IRequestInfo info;
            if (IsConnected)
            {
                // Sends only the newly added flags, not the whole stored set.
                info = SendSubscriptionRequest(subscriptions);
            }
            else
            {
                info = new RequestInfo(RequestStatus.Ok);
            }

            return info;
        }

        public virtual IRequestInfo RemoveSubscriptions(SubscriptionFlag subscriptions)
        {
            // Clears the given bits; bits that were not set stay cleared.
            _subscriptions &= ~subscriptions;

            IRequestInfo info;
            if (IsConnected)
            {
                info = SendUnsubscriptionRequest(subscriptions);
            }
            else
            {
                info = new RequestInfo(RequestStatus.Ok);
            }
            return info;
        }

        #endregion

        #region Private Methods

        private IRequestInfo SendSubscriptionRequest(SubscriptionFlag subscriptions)
        {
            Subscribe_Response response;
            var request = new Subscribe_Request(SubscriptionCommand.Subscribe, (byte)subscriptions, 0 , 0, 0);
            IRequestInfo info = SupervisorHandler.SendRequest(request, out response);
            return info;
        }

        private IRequestInfo SendUnsubscriptionRequest(SubscriptionFlag subscriptions)
        {
            Subscribe_Response response;
            var request = new Subscribe_Request(SubscriptionCommand.Unsubscribe, (byte)subscriptions,0, 0, 0);
            IRequestInfo info = SupervisorHandler.SendRequest(request, out response);
            return info;
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Set before the base call, so a second Dispose does nothing even if the base
                // cleanup throws.
                _disposed = true;

                // Let our base class do its cleanup.
                base.Dispose(disposing);
            }
        }
    }
}
