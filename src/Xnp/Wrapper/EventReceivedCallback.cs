/*
 * Callback given an event count and event data; its out flag tells the caller whether to keep
 * waiting.
 */
using Brimeto.Types.Devices;

namespace Brimeto.Xnp.Wrapper
{
    internal delegate void EventReceivedCallback(int eventCount, IEventData eventData, out bool continueWaiting);
}
