/*
 * Contract describing a device by integer type, name and interface definitions.
 */
namespace Brimeto.Types
{
    internal interface IDeviceDefinition
    {
        int DeviceType { get; }

        string DeviceName { get; }

        IInterfaceDefinition[] Interfaces { get; }
    }
}
