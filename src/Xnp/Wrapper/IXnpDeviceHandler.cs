/*
 * Declares what a device handler offers once the client is registered to a device: its identity,
 * sending requests and events, and waiting for events. Most calls return an IRequestInfo and give
 * their data through out parameters. A handleId, either passed in or taken from GetNextHandleId,
 * can tie a request or event to the events waited for.
 */
using System.Collections.Generic;
using Brimeto.Types.Devices;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// A device the client is registered to: requests, events and waiting for events.
    /// </summary>
    internal interface IXnpDeviceHandler
    {
        string Name { get; }

        byte ActorType { get; }

        ushort Address { get; }

        uint SerialNumber { get; }

        event XnpFiEventHandler FiEvent;

        /// <summary>
        /// Yields a byte id for the overloads below that take a handleId.
        /// </summary>
        byte GetNextHandleId();

        /// <summary>
        /// TResponse must be a class implementing IResponseData, so the response comes back already
        /// typed.
        /// </summary>
        IRequestInfo SendRequest<TResponse>(IRequestData requestData, out TResponse responseData) where TResponse : class, IResponseData;

        IRequestInfo SendRequest<TResponse>(byte handleId, IRequestData requestData, out TResponse responseData) where TResponse : class, IResponseData;

        IRequestInfo SendEvent(IEventData eventData);

        IRequestInfo SendEvent(byte handleId, IEventData eventData);

        IRequestInfo WaitForEvent(byte handleId, int timeout, out IEventData eventData);

        IRequestInfo WaitForEvent(byte handleId, int count, int timeout, out IEventData eventData);

        IRequestInfo WaitForEvent(byte handleId, int count, int timeout, out IEventData eventData, EventReceivedCallback eventReceivedCallback);

        /// <summary>
        /// Unlike the overloads that return IRequestInfo, this one returns the event itself.
        /// </summary>
        TEvent WaitForFiEvent<TEvent>(int timeout);

        IRequestInfo WaitForFiEventNoData<TEvent>(int timeout);

        IRequestInfo WaitForFiEvent<TEvent>(int timeout, out TEvent eventData);

        /// <summary>
        /// Sends one request, then collects numEventsToReceive events of type TEvent into
        /// receivedEvents, with validateEvent passed along for checking them.
        /// </summary>
        IRequestInfo SendRequestAndWaitForFiEvent<TResponse, TEvent>(IRequestData requestData, byte commandHandle, int numEventsToReceive, int timeoutMs,
            EventValidationDelegate validateEvent, out TResponse responseData, out List<TEvent> receivedEvents)
            where TResponse : class, IResponseData
            where TEvent : DeviceEvent;

        IRequestInfo SendRequestAndWaitForFiEvent<TResponse, TEvent>(IRequestData requestData, int numEventsToReceive, int timeoutMs,
            out TResponse responseData, out List<TEvent> receivedEvents)
            where TResponse : class, IResponseData
            where TEvent : DeviceEvent;

        /// <summary>
        /// Single-event form: one TEvent is given back instead of a list.
        /// </summary>
        IRequestInfo SendRequestAndWaitForFiEvent<TResponse, TEvent>(IRequestData requestData, int timeoutMs, out TResponse responseData, out TEvent receivedEvent)
            where TResponse : class, IResponseData
            where TEvent : DeviceEvent;
    }
}
