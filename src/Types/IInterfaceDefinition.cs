/*
 * Contract describing an interface by integer id and name, with arrays of its method and event
 * definitions.
 */
namespace Brimeto.Types
{
    internal interface IInterfaceDefinition
    {
        int InterfaceId { get; }

        string InterfaceName { get; }

        IMethodDefinition[] InterfaceMethods { get; }

        IEventDefinition[] InterfaceEvents { get; }
    }
}
