using System.Linq;
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;
using Brimeto.Xnp.Wrapper.Reflection;

namespace Brimeto.Xnp.Wrapper.Helpers
{
    /// <summary>
    /// Finding the message class of a frame, and readable dumps of headers and results.
    /// </summary>
    internal static class XnpHelpers
    {
        /// <summary>
        /// Returns a new instance of the message class registered for the header's message type,
        /// interface and message id, or null when no loaded protocol assembly has one.
        /// </summary>
        public static DeviceFuncBase GetDeviceFuncBase(this FiHeader header)
        {
            FunctionMap map;
            switch (header.MessageType)
            {
                case FiMessageType.Request:
                    map = DeviceSetupHelper.RequestFunctions;
                    break;
                case FiMessageType.Response:
                    map = DeviceSetupHelper.ResponseFunctions;
                    break;
                case FiMessageType.DeviceEvent:
                    map = DeviceSetupHelper.DeviceEventFunctions;
                    break;
                case FiMessageType.ClientEvent:
                    map = DeviceSetupHelper.ClientEventFunctions;
                    break;
                default:
                    return null;
            }

            DeviceFuncBase function;
            if (!map.TryGetValue(FunctionMap.GetKey(header.InterfaceId, header.MessageId), out function))
            {
                return null;
            }
            return (DeviceFuncBase)System.Activator.CreateInstance(function.GetType());
        }

        public static string Dump(this FiHeader header)
        {
            return $"[if {(byte)header.InterfaceId} {header.MessageType} id {(byte)header.MessageId} timeout {(ushort)header.Timeout} handle {(byte)header.CommandHandle} status {header.RequestStatus} offset {(byte)header.DataOffset}]";
        }

        public static string Dump(this IRequestInfo requestInfo)
        {
            return requestInfo == null ? "null" : requestInfo.ToString();
        }
    }
}
