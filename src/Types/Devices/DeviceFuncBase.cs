using Brimeto.Core.XnpProtocol;

namespace Brimeto.Types.Devices
{
    /// <summary>
    /// Marks request payloads.
    /// </summary>
    internal interface IRequestData
    {
    }

    /// <summary>
    /// Marks response payloads.
    /// </summary>
    internal interface IResponseData
    {
    }

    /// <summary>
    /// Marks event payloads.
    /// </summary>
    internal interface IEventData
    {
    }

    /// <summary>
    /// Base of every message: its function id and name and the interface it belongs to.
    /// </summary>
    internal abstract class DeviceFuncBase : CalrivoSerializeRoot
    {
        protected DeviceFuncBase() : base()
        {
        }

        public abstract byte Func_Id { get; }

        public abstract string Func_Name { get; }

        public abstract byte Func_InterfaceId { get; }

        /// <summary>
        /// True for messages between the SDK's own framework layers.
        /// </summary>
        public abstract bool IsInternal { get; }
    }

    /// <summary>
    /// Base of requests and responses.
    /// </summary>
    internal abstract class DeviceMethodBase : DeviceFuncBase
    {
        protected DeviceMethodBase() : base()
        {
        }

        /// <summary>
        /// Timeout in seconds; 0 lets the wrapper use its default.
        /// </summary>
        public abstract TU16 DefaultTimeOut { get; }
    }

    internal abstract class DeviceRequest<T> : DeviceMethodBase, IRequestData where T : DeviceRequest<T>, new()
    {
        protected DeviceRequest() : base()
        {
        }
    }

    internal abstract class DeviceResponse<T> : DeviceMethodBase, IResponseData where T : DeviceResponse<T>, new()
    {
        protected DeviceResponse() : base()
        {
        }
    }

    /// <summary>
    /// Base of events; carries the header the event arrived with.
    /// </summary>
    internal abstract class DeviceEvent : DeviceFuncBase, IEventData
    {
        protected DeviceEvent() : base()
        {
        }

        public FiHeader EventFiHeader { get; set; }
    }

    /// <summary>
    /// Event sent by the device.
    /// </summary>
    internal abstract class DeviceEventFromServer<T> : DeviceEvent where T : DeviceEventFromServer<T>, new()
    {
        protected DeviceEventFromServer() : base()
        {
        }
    }

    /// <summary>
    /// Event sent by the client.
    /// </summary>
    internal abstract class DeviceEventFromClient<T> : DeviceEvent where T : DeviceEventFromClient<T>, new()
    {
        protected DeviceEventFromClient() : base()
        {
        }
    }
}
