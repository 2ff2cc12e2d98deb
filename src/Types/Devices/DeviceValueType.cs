namespace Brimeto.Types.Devices
{
    /// <summary>
    /// Base of the [Data] value types, each with a fixed type id.
    /// </summary>
    internal abstract class DeviceValueType : CalrivoSerializeRoot
    {
        protected DeviceValueType() : base()
        {
        }

        public abstract ushort Type_Id { get; }
    }

    /// <summary>
    /// Base of the device variables: id, category and the interface they belong to.
    /// </summary>
    internal abstract class VariableType : CalrivoSerializeRoot
    {
        protected VariableType() : base()
        {
        }

        public abstract ushort Variable_Id { get; }

        public abstract ushort Category { get; }

        public abstract byte Func_InterfaceId { get; }
    }
}
