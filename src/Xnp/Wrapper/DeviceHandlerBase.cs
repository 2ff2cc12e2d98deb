namespace Brimeto.Xnp.Wrapper
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;

    using Brimeto.Core.XnpProtocol;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Base class for a XNP device handler. The base implements generic functionality
    /// for a XNP device handler.
    /// </summary>
    internal abstract class DeviceHandlerBase : IXnpDeviceHandler
    {
        #region Data - Private to class, not accessible by derived classes
        
        /// <summary>
        /// Tracks the rolling handle counter and the handles currently held by a WaitForEvent call;
        /// every access is made under a lock on this object.
        /// </summary>
        private readonly HandleId _handleId = new HandleId();
        /// <summary>
        /// Signalled by OnHandleDeviceEvent on every incoming device event for this address,
        /// whatever its handle, so a waiter must re-check its own entry after waking.
        /// </summary>
        private readonly AutoResetEvent _eventEvent = new AutoResetEvent(false);

        /// <summary>
        /// Keyed by command handle, so at most 256 distinct handles can hold an entry; a new send
        /// on a handle drops its old entry before the request or event goes out.
        /// </summary>
        private readonly Dictionary<byte, EventHolder> _eventsReceived = new Dictionary<byte, EventHolder>(255); // We support 255 simultaneous event handlies
        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////

        #region Data - Accessible by derived classes

        protected IXnpClientInternal _xnpClient;

        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////


        #region Constructors and destructor

        protected DeviceHandlerBase()
        {
        }

        protected DeviceHandlerBase(
            IXnpClientInternal xnpClient,
            byte actorType,
            ushort address,
            uint serialNumber,
            string name)
        {
            // Subscribes to the client's device events, so xnpClient must not be null.
            this.Initialize(xnpClient, actorType, address, serialNumber, name);
        }

        internal void Initialize(
            IXnpClientInternal xnpClient,
            byte actorType,
            ushort address,
            uint serialNumber,
            string name)
        {
            Name = name;
            ActorType = actorType;
            Address = address;
            SerialNumber = serialNumber;

            _xnpClient = xnpClient;
            // The handler is added here and never removed in this class, so the client keeps a
            // reference to this handler for as long as the client lives.
            _xnpClient.DeviceEvent += new XnpDeviceEventHandler(this.OnHandleDeviceEvent);
        }

        #endregion Constructors and destructor ///////////////////////////////////////////////////////////////////////


        #region Accessors, events, debug

        /// <summary>
        /// Property Name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Property ActorType.
        /// </summary>
        public byte ActorType { get; private set; }

        /// <summary>
        /// Property Address.
        /// </summary>
        public ushort Address { get; private set; }

        /// <summary>
        /// Property SerialNumber.
        /// </summary>
        public uint SerialNumber { get; protected set; }

        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////


        #region XNP request and event handling

        /// <summary>
        /// Send a XNP request to this device.
        /// </summary>
        /// <typeparam name="TResponse">Type of Response, inferring interface IResponseData.</typeparam>
        /// <param name="requestData">XNP request (TX), inferring interface IRequestData.</param>
        /// <param name="responseData">XNP response (RX).</param>
        /// <returns>XNP status info object.</returns>
        /// <remarks>An unique handle identifier is automatically generated.</remarks>
        public virtual IRequestInfo SendRequest<TResponse>(IRequestData requestData, out TResponse responseData) where TResponse : class, IResponseData
        {
            // The handle from GetNextHandleId skips only the handle held by a running
            // WaitForEvent; it wraps after 255 and can reuse a handle still in flight.
            return this.SendRequest(this.GetNextHandleId(), requestData, out responseData);
        }

        /// <summary>
        /// Send a XNP request to this device.
        /// </summary>
        /// <typeparam name="TResponse">Type of Response, inferring interface IResponseData.</typeparam>
        /// <param name="handleId">Assigned Handle ID for this XNP request sending.</param>
        /// <param name="requestData">XNP request (TX), inferring interface IRequestData.</param>
        /// <param name="responseData">XNP response (RX).</param>
        /// <returns>XNP status info object.</returns>
        /// <remarks>Use with caution, you must make sure that the handle id is unique!</remarks>
        public virtual IRequestInfo SendRequest<TResponse>(byte handleId, IRequestData requestData, out TResponse responseData) where TResponse : class, IResponseData
        {
            IResponseData responseBaseClass;
            IRequestInfo requestInfo = this.SendRequest(handleId, requestData, out responseBaseClass);
            // Null when the response is missing or is not a TResponse; the returned status says
            // nothing about the cast.
            responseData = responseBaseClass as TResponse;
            return requestInfo;
        }

        /// <summary>
        /// Send a XNP event to this device.
        /// </summary>
        /// <param name="eventData">XNP event data, inferring interface IEventData.</param>
        /// <returns>XNP request info object.</returns>
        public virtual IRequestInfo SendEvent(IEventData eventData)
        {
            return this.SendEvent(this.GetNextHandleId(), eventData);
        }

        /// <summary>
        /// Send a XNP event to this device.
        /// </summary>
        /// <param name="handleId">Assigned Handle ID for this XNP event sending.</param>
        /// <param name="eventData">XNP event data, inferring interface IEventData.</param>
        /// <returns>XNP request info object.</returns>
        /// <remarks>Use with caution.</remarks>
        public virtual IRequestInfo SendEvent(byte handleId, IEventData eventData)
        {
            try
            {
                // A handle held by a running WaitForEvent is refused, so a new send cannot reset
                // the count that the waiter is reading.
                if (this.HandleIdIsReserved(handleId))
                {
                    return new RequestInfo(
                        RequestStatus.RequestRejected, 
                        new GenericError(1, "Trying to send event with a reserved handle!"));
                }

                // Clears any count and data left from an earlier use of this handle, so that a
                // later WaitForEvent sees only events that arrive after this send.
                lock (_eventsReceived)
                {
                    if (_eventsReceived.ContainsKey(handleId))
                    {
                        _eventsReceived.Remove(handleId);
                    }
                }

                return _xnpClient.SendEvent(eventData, handleId, this.Address);
            }
            catch (Exception e)
            {
                // Any exception, including one from the client, becomes a failed status instead of
                // being thrown to the caller.
                return new RequestInfo(RequestStatus.RequestFailed, new GenericError(1, e.Message));
            }
        }

        /// <summary>
        ///  Non-blocking wait for a device event type to show up. An definition event is required
        ///  as parameter to the function call.
        /// </summary>
        /// <param name="handleId">Assigned Handle ID of a previous sent request.</param>
        /// <param name="timeout">Timeout in ms.</param>
        /// <param name="eventData">XNP event data, inferring interface IEventData.</param>
        /// <returns>XNP status info object.</returns>
        // ReSharper disable once UnusedMember.Global
        public virtual IRequestInfo WaitForEvent(byte handleId, int timeout, out IEventData eventData)
        {
            // Waits for a single event with no callback, so the wait ends as soon as one event for
            // the handle has been counted.
            return this.WaitForEvent(handleId, 1, timeout, out eventData, null);
        }

        /// <summary>
        /// Non-blocking wait for a device event type to show up.
        /// </summary>
        /// <param name="handleId">Assigned Handle ID of a previous sent request.</param>
        /// <param name="count">Number of events to capture before we report back, may return less if timeout.</param>
        /// <param name="timeout">Timeout in ms total for all events that are requested.</param>
        /// <param name="eventData">XNP event data, inferring interface IEventData.</param>
        /// <returns>XNP status info object.</returns>
        /// <remarks>Watch out for side effects when declaring a count > 1, caller may have already been notified. This function
        /// requires the timeout to be "reset". There is no support at the moment to re-request interest for events.</remarks>
        public virtual IRequestInfo WaitForEvent(byte handleId, int count, int timeout, out IEventData eventData)
        {
            return this.WaitForEvent(handleId, count, timeout, out eventData, null);
        }

        /// <summary>
        /// Non-blocking wait for a device event type to show up.
        /// </summary>
        /// <param name="handleId">Assigned Handle ID of a previous sent request.</param>
        /// <param name="count">Number of events to capture before we report back, may return less if timeout.</param>
        /// <param name="timeout">Timeout in ms total for all events that are requested.</param>
        /// <param name="eventData">XNP event data, inferring interface IEventData.</param>
        /// <param name="eventReceivedCallback">Event callback handler. Called for every event received.</param>
        /// <returns>XNP status info object.</returns>
        /// <remarks>Watch out for side effects when declaring a count > 1, caller may have already been notified. This function
        /// requires the timeout to be "reset". There is no support at the moment to re-request interest for events.</remarks>
        public virtual IRequestInfo WaitForEvent(byte handleId, int count, int timeout, out IEventData eventData, EventReceivedCallback eventReceivedCallback)
        {
            eventData = null;
            IRequestInfo requestInfo;
            // Starts true so that, with no callback, only reaching count ends the wait with
            // success.
            bool singleShot = true;
            int currentCount = 0;

            Stopwatch watch = new Stopwatch();
            watch.Start();
            // Throws when another handle is already held, since only one handle can be held at a
            // time, so two of these waits on one device cannot overlap.
            ReserveHandleId(handleId);
            while (true)
            {
                lock (_eventsReceived)
                {
                    if (_eventsReceived.ContainsKey(handleId))
                    {
                        EventHolder eventHolder = _eventsReceived[handleId];

                        // The holder's count only grows unless the entry was removed and recreated
                        // by a new send during the wait, which this check reports as a failure.
                        if (eventHolder.Count < currentCount)
                        {
                            requestInfo = new RequestInfo(RequestStatus.CommandFailed, new GenericError(0, "eventHolder.Count is corrupt"));
                            break;
                        }
                        else
                        {
                            currentCount = eventHolder.Count;
                            if ((eventReceivedCallback != null) && (eventHolder.Count < count))
                            {
                                // The callback fires once per pass while fewer than count events
                                // are in, not once per event; events that arrive together are
                                // reported as one call with the latest data.
                                eventReceivedCallback(eventHolder.Count, eventHolder.Data, out singleShot);
                                if (singleShot)
                                {
                                    // A callback that leaves singleShot true restarts the timeout,
                                    // so timeout limits the gap between events rather than the
                                    // whole wait; setting it false ends the wait with success at
                                    // once.
                                    watch.Reset();
                                    watch.Start();
                                }
                            }
                        }

                        if ((singleShot == false) || (eventHolder.Count >= count))
                        {
                            eventData = eventHolder.Data;
                            requestInfo = new RequestInfo(RequestStatus.CommandOk, null, handleId);
                            break;
                        }
                    }
                }

                // Remaining time in ms; for example, with a timeout of 500 and 320 ms elapsed, the
                // wait lasts at most 180 ms more.
                int timeOutWaitTime = Math.Max(0, timeout - (int)watch.ElapsedMilliseconds);
                if ((timeOutWaitTime <= 0) || !_eventEvent.WaitOne(timeOutWaitTime, false))
                {
                    requestInfo = new RequestInfo(RequestStatus.RequestFailed, new GenericError(2, "Timeout waiting for event"), handleId);
                    break;
                }

                // The event is an AutoResetEvent and WaitOne has already reset it, so this call
                // has no further effect.
                _eventEvent.Reset();
            }

            // Reached on both success and timeout; an exception thrown from the callback skips
            // this, and the handle then stays reserved.
            FreeHandleId(handleId);
            return requestInfo;
        }

        /// <summary>
        /// Get next free handle ID.
        /// </summary>
        /// <returns>Handled ID that has been reserved.</returns>
        public virtual byte GetNextHandleId()
        {
            byte res;
            lock (_handleId)
            {
                // Must be called under this lock because HandleId itself does no locking.
                res = _handleId.GetNext();
            }
            return res;
        }
        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////

        #region Hook blocking event until occurance

        /// <summary>
        /// Blocking wait for a event to show up without XNP request.
        /// </summary>
        /// <typeparam name="TEvent">Event template.</typeparam>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns>XNP status info object.</returns>
        public virtual TEvent WaitForFiEvent<TEvent>(int timeout)
        {
            TEvent responseData;
            AutoResetEvent triggerEvent = new AutoResetEvent(false);
            responseData = default(TEvent);

            // Matches on the exact runtime type, so a subclass of TEvent does not count; this runs
            // on the thread that raises FiEvent.
            XnpFiEventHandler handler = (sender, fi, data) =>
            {
                if (data.GetType() == typeof(TEvent))
                {
                    responseData = (TEvent)(object)data;
                    triggerEvent.Set();
                }
            };
            // Events raised before this subscription are lost; the reset inside WaitForEvent also
            // drops any match that arrives before it.
            FiEvent += handler;

            WaitForEvent(triggerEvent, timeout);

            FiEvent -= handler;

            // Returns default(TEvent) on timeout, and no error status is given for it.
            return responseData;
        }

        /// <summary>
        /// Blocking wait for a event to show up without XNP request, no info about command handle.
        /// </summary>
        /// <typeparam name="TEvent">Event template.</typeparam>
        /// <param name="timeout">Timeout in ms.</param>
        /// <returns>XNP status info object.</returns>
        public virtual IRequestInfo WaitForFiEventNoData<TEvent>(int timeout)
        {
            AutoResetEvent triggerEvent = new AutoResetEvent(false);
            IRequestInfo resultRequestInfo = new RequestInfo(RequestStatus.CommandOk);

            XnpFiEventHandler handler = (sender, fi, data) =>
            {
                if (data.GetType() == typeof(TEvent))
                {
                    // The handle is cut to a byte, in the same way as the key used in
                    // OnHandleDeviceEvent.
                    resultRequestInfo = new RequestInfo(RequestStatus.CommandOk, null, (byte)fi.CommandHandle);
                    triggerEvent.Set();
                }
            };
            FiEvent += handler;

            IRequestInfo requestInfo = WaitForEvent(triggerEvent, timeout);
            if (!requestInfo.IsOk)
            {
                resultRequestInfo = requestInfo;
            }

            FiEvent -= handler;

            return resultRequestInfo;
        }

        /// <summary>
        /// Blocking wait for a event to show up without XNP request, no info about command handle.
        /// </summary>
        /// <typeparam name="TEvent">Event template.</typeparam>
        /// <param name="timeout">Timeout in ms.</param>
        /// <param name="eventData">Event data.</param>
        /// <returns>XNP status info object.</returns>
        public virtual IRequestInfo WaitForFiEvent<TEvent>(int timeout, out TEvent eventData)
        {
            TEvent resultData;
            AutoResetEvent triggerEvent = new AutoResetEvent(false);
            IRequestInfo resultRequestInfo = new RequestInfo(RequestStatus.CommandOk);
            resultData = default(TEvent);

            XnpFiEventHandler handler = (sender, fi, data) =>
            {
                if (data.GetType() == typeof(TEvent))
                {
                    resultRequestInfo = new RequestInfo(RequestStatus.CommandOk, null, (byte)fi.CommandHandle);
                    resultData = (TEvent)(object)data;
                    triggerEvent.Set();
                }
            };
            FiEvent += handler;

            IRequestInfo requestInfo = WaitForEvent(triggerEvent, timeout);
            if (!requestInfo.IsOk)
            {
                resultRequestInfo = requestInfo;
            }

            FiEvent -= handler;

            eventData = resultData;
            return resultRequestInfo;
        }

        /// <summary>
        /// Blocking wait for all event of certain type to occur, when calling request on a specific instrument.
        /// </summary>
        /// <typeparam name="TResponse">Response (RX).</typeparam>
        /// <typeparam name="TEvent">Event (RX).</typeparam>
        /// <param name="requestData">XNP request (TX).</param>
        /// <param name="commandHandle">Unique command handle that must be set in event handle.</param>
        /// <param name="numEventsToReceive">Expected number of events.</param>
        /// <param name="timeoutMs">Event timeout.</param>
        /// <param name="validateEvent">Custom validation of event.</param>
        /// <param name="responseData">XNP response (RX).</param>
        /// <param name="receivedEvents">List of received event(s).</param>
        /// <returns>XNP status info object.</returns>
        public virtual IRequestInfo SendRequestAndWaitForFiEvent<TResponse, TEvent>(
            IRequestData requestData, 
            byte commandHandle,
            int numEventsToReceive,
            int timeoutMs,
            EventValidationDelegate validateEvent,
            out TResponse responseData, 
            out List<TEvent> receivedEvents)
            where TResponse : class, IResponseData 
            where TEvent : DeviceEvent
        {
            // Filled from the thread that raises FiEvent while this thread waits; it is read only
            // after the handler has been removed.
            List<TEvent> eventList = new List<TEvent>();
            AutoResetEvent allEventsReceived = new AutoResetEvent(false);

            XnpFiEventHandler receiveEvent;
            receiveEvent = (sender, fi, data) =>
            {
                // With no validator, no event is ever collected, so any positive count ends in a
                // timeout.
                if (validateEvent != null)
                {
                    if (validateEvent(sender, fi, data) == true)
                    {
                        // The validator may accept an event that is not a TEvent, in which case
                        // "as" adds a null entry.
                        eventList.Add(data as TEvent);

                        if (eventList.Count >= numEventsToReceive)
                        {
                            allEventsReceived.Set();
                        }
                    }
                }
            };

            // Subscribing before the request is sent catches events that arrive before the
            // response comes back.
            FiEvent += receiveEvent;

            IRequestInfo requestInfo = this.SendRequest<TResponse>(commandHandle, requestData, out responseData);
            if (requestInfo.IsOk)
            {
                // A count of zero or less means the request is sent and no events are waited for.
                if (numEventsToReceive > 0)
                {
                    bool waitStatus = allEventsReceived.WaitOne(timeoutMs, false);
                    if (waitStatus == false)
                    {
                        requestInfo = new RequestInfo(RequestStatus.CommandFailed, new GenericError(0, "Timeout waiting for event(s)"));
                    }
                }
            }

            FiEvent -= receiveEvent;

            receivedEvents = eventList;
            return requestInfo;
        }

        /// <summary>
        /// Blocking wait for all event of certain type to occur, when calling request on a specific instrument.
        /// </summary>
        /// <typeparam name="TResponse">Response (RX).</typeparam>
        /// <typeparam name="TEvent">Event (RX).</typeparam>
        /// <param name="requestData">XNP request (TX).</param>
        /// <param name="numEventsToReceive">Expected number of events.</param>
        /// <param name="timeoutMs">Event timeout.</param>
        /// <param name="responseData">XNP response (RX).</param>
        /// <param name="receivedEvents">List of received event(s).</param>
        /// <returns>XNP status info object.</returns>
        public virtual IRequestInfo SendRequestAndWaitForFiEvent<TResponse, TEvent>(
            IRequestData requestData, 
            int numEventsToReceive,
            int timeoutMs,
             out TResponse responseData,
            out List<TEvent> receivedEvents)
            where TResponse : class, IResponseData
            where TEvent : DeviceEvent
        {
            byte commandHandle = this.GetNextHandleId();

            EventValidationDelegate validateEvent = (sender, fi, data) => 
                                                        {
                                                            // Accepts only the exact type that carries this
                                                            // call's handle, so events for other requests on the
                                                            // device are ignored.
                                                            return (data.GetType() == typeof(TEvent)) && (fi.CommandHandle == commandHandle);
                                                        };

            return this.SendRequestAndWaitForFiEvent(requestData, commandHandle, numEventsToReceive, timeoutMs, validateEvent, out responseData, out receivedEvents);
        }

        /// <summary>
        /// Blocking wait for event(s) of certain type to occur, when calling request on a specific instrument. Only one message is supported!
        /// </summary>
        /// <typeparam name="TResponse">Response (RX).</typeparam>
        /// <typeparam name="TEvent">Event (RX).</typeparam>
        /// <param name="requestData">XNP request (TX).</param>
        /// <param name="timeoutMs">Event timeout.</param>
        /// <param name="responseData">XNP response (RX).</param>
        /// <param name="receivedEvent">Event captured.</param>
        /// <returns>XNP status info object.</returns>
        public virtual IRequestInfo SendRequestAndWaitForFiEvent<TResponse, TEvent>(
            IRequestData requestData, 
            int timeoutMs,
            out TResponse responseData, 
            out TEvent receivedEvent)
            where TResponse : class, IResponseData
            where TEvent : DeviceEvent
        {
            byte commandHandle = this.GetNextHandleId();

            EventValidationDelegate validateEvent = (sender, fi, data) =>
            {
                return (data.GetType() == typeof(TEvent)) && (fi.CommandHandle == commandHandle);
            };

            List<TEvent> receivedEvents;
            // Asks for exactly one event; the first event that matches is returned.
            IRequestInfo requestInfo = this.SendRequestAndWaitForFiEvent(requestData, commandHandle, 1, timeoutMs, validateEvent, out responseData, out receivedEvents);
            if (requestInfo.IsOk && (receivedEvents != null) && (receivedEvents.Count >= 1))
            {
                receivedEvent = receivedEvents[0];
                return requestInfo;
            }

            receivedEvent = null;
            return requestInfo;
        }
        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////

        #region Implementation - Helper methods

        private static IRequestInfo WaitForEvent(EventWaitHandle handle, int timeout)
        {
            RequestInfo requestInfo = new RequestInfo(RequestStatus.CommandOk);

            // Resetting here throws away any signal that came before the wait began.
            handle.Reset();
            if (!handle.WaitOne(timeout, false))
            {
                requestInfo = new RequestInfo(RequestStatus.RequestFailed, new GenericError(2, "Waiting for event timed out!"));
            }

            return requestInfo;
        }

        /// <summary>
        /// Shared by the public SendRequest overloads; it returns a status and does not throw.
        /// </summary>
        private IRequestInfo SendRequest(byte handleId, IRequestData requestData, out IResponseData responseData)
        {
            responseData = null;

            try
            {
                if (this.HandleIdIsReserved(handleId))
                {
                    return new RequestInfo(
                        RequestStatus.RequestRejected, 
                        new GenericError(1, "Trying to send request with a reserved handle!"));
                }

                lock (_eventsReceived)
                {
                    if (_eventsReceived.ContainsKey(handleId))
                    {
                        _eventsReceived.Remove(handleId);
                    }
                }
                
                return _xnpClient.SendRequest(requestData, handleId, this.Address, out responseData);
            }
            catch (Exception e)
            {
                return new RequestInfo(RequestStatus.RequestFailed, new GenericError(1, e.Message));
            }
        }

        protected virtual void OnHandleDeviceEvent(uint deviceAddress, FiHeader headFi, DeviceFuncBase funcData)
        {
            // Every handler on the client receives every event, so only events for this device's
            // address are taken.
            if (deviceAddress != this.Address)
            {
                return;
            }

            lock (_eventsReceived)
            {
                IEventData data = funcData as IEventData;
                // The command handle is cut to its low byte; for example, 0x0105 becomes 5, so
                // wider handles can share an entry.
                byte cmdHandle = (byte)headFi.CommandHandle;
                if (!_eventsReceived.ContainsKey(cmdHandle))
                {
                    EventHolder eventHolder = new EventHolder();
                    eventHolder.Count++;
                    eventHolder.Data = data;
                    eventHolder.Handle = cmdHandle;
                    _eventsReceived[cmdHandle] = eventHolder;
                }
                else
                {
                    EventHolder eventHolder = _eventsReceived[cmdHandle];
                    eventHolder.Count++;
                    eventHolder.Data = data;
                }

                // Signalled before the FiEvent subscribers run, and while the lock is still held,
                // so subscribers run inside the lock.
                _eventEvent.Set();

                if ((FiEvent != null) && (data != null))
                {
                    FiEvent(this, headFi, data);
                }
            }
        }
        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////

        #region Helper methods and classes for reserved handles

        private void ReserveHandleId(byte handleId)
        {
            lock (_handleId)
            {
                if (_handleId.ReserveHandleId(handleId) == false)
                {
                    // Throws instead of returning a status; WaitForEvent passes this exception on
                    // to its caller.
                    throw new Exception("Failed to reserve handle id");
                }
            }
        }

        private void FreeHandleId(byte handleId)
        {
            lock (_handleId)
            {
                if (_handleId.FreeHandleId(handleId) == false)
                {
                    throw new Exception("Failed to free handle id");
                }
            }
        }

        private bool HandleIdIsReserved(byte handleId)
        {
            lock (_handleId)
            {
                return _handleId.HandleIdIsReserved(handleId);
            }
        }

        internal class HandleId
        {
            /// <summary>
            /// Only one handle can be reserved at a time; a second reserve throws even for a
            /// different handle.
            /// </summary>
            private const int MaxNumReservedHandles = 1;

            private readonly List<byte> _reservedHandles = new List<byte>();
            private byte _id;

            public byte GetNext()
            {
                List<byte> reservedHandles;
                do
                {
                    reservedHandles = _reservedHandles;
                } while (reservedHandles.Contains(++_id));

                return _id;
            }

            public bool ReserveHandleId(byte handleId)
            {
                // The limit is checked before the duplicate test, so reserving the handle that is
                // already held also throws.
                if (_reservedHandles.Count >= MaxNumReservedHandles)
                {
                    throw new Exception(string.Format("Trying to reserve more handle id:s than the allowed {0}", MaxNumReservedHandles));
                }

                if (!_reservedHandles.Contains(handleId))
                {
                    _reservedHandles.Add(handleId);
                }

                return _reservedHandles.Contains(handleId);
            }

            public bool FreeHandleId(byte handleId)
            {
                while (_reservedHandles.Contains(handleId))
                {
                    _reservedHandles.Remove(handleId);
                }

                return !_reservedHandles.Contains(handleId);
            }

            public bool HandleIdIsReserved(byte handleId)
            {
                return _reservedHandles.Contains(handleId);
            }
        }

        internal class EventHolder
        {
            public int Count { get; set; }

            public IEventData Data { get; set; }

            public byte Handle { get; set; }
        }
        #endregion //////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// XNP event for generic (FI) events, no instrument assignment.
        /// </summary>
        public event XnpFiEventHandler FiEvent;
    }
}
