/*
 * Contract exposing a protocol's devices as an array of DeviceDefinition.
 */
namespace Brimeto.Types.Devices
{
    internal interface IProtocolDefinition
    {
        DeviceDefinition[] ProtocolDevices { get; }
    }
}
