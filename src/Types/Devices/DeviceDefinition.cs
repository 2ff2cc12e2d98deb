using System.Collections.Generic;

namespace Brimeto.Types.Devices
{
    /// <summary>
    /// A device of a protocol table with the interfaces it offers.
    /// </summary>
    internal abstract class DeviceDefinition : IDeviceDefinition
    {
        public abstract int DeviceType { get; }

        public abstract string DeviceName { get; }

        public abstract InterfaceDefinition[] Interfaces { get; }

        IInterfaceDefinition[] IDeviceDefinition.Interfaces
        {
            get { return Interfaces; }
        }
    }

    /// <summary>
    /// An interface of a device, by id and name.
    /// </summary>
    internal class InterfaceDefinition : IInterfaceDefinition
    {
        public InterfaceDefinition(int interfaceId, string interfaceName)
        {
            InterfaceId = interfaceId;
            InterfaceName = interfaceName;
        }

        public int InterfaceId { get; private set; }

        public string InterfaceName { get; private set; }

        public IMethodDefinition[] InterfaceMethods
        {
            get { return new IMethodDefinition[0]; }
        }

        public IEventDefinition[] InterfaceEvents
        {
            get { return new IEventDefinition[0]; }
        }
    }

    /// <summary>
    /// The value types found in the loaded protocol assemblies.
    /// </summary>
    internal class TypeCollection : List<DeviceValueType>
    {
        public TypeCollection(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Trace channels by channel number.
    /// </summary>
    internal class TraceChannelMap : Dictionary<uint, TraceChannelInfo>
    {
    }

    /// <summary>
    /// Name and description of a trace channel.
    /// </summary>
    internal class TraceChannelInfo
    {
        public TraceChannelInfo(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }
    }
}
