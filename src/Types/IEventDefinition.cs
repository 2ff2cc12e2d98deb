/*
 * Contract describing an event by integer id, name and DeviceEvent definition.
 */
using Brimeto.Types.Devices;

namespace Brimeto.Types
{
    internal interface IEventDefinition
    {
        int EventId { get; }

        string EventName { get; }

        DeviceEvent EventDefinition { get; }
    }
}
