/*
 * Predicate given the sender, FI header and event data; its bool result reports whether the event
 * passes.
 */
using Brimeto.Core.XnpProtocol;
using Brimeto.Types.Devices;

namespace Brimeto.Xnp.Wrapper
{
    internal delegate bool EventValidationDelegate(object sender, FiHeader headFi, IEventData eventData);
}
