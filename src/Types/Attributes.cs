using System;

namespace Brimeto.Types
{
    /// <summary>
    /// Marks a request message class; the XNP wrapper registers the classes that carry it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class RequestAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a response message class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ResponseAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks an event sent by the device.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class DeviceEventAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks an event sent by the client.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class ClientEventAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a data value type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class DataAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a device variable.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class VariableAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a device definition.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class DeviceAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a message that has properties filled through a mapping.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class UsesMappingAttribute : Attribute
    {
    }

    /// <summary>
    /// Names the source a property is filled from: a value of the client context, or "chk:X" for
    /// the checksum of property X.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class MappingAttribute : Attribute
    {
        public MappingAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    /// <summary>
    /// Tags a protocol assembly with a protocol name and number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class VersionTagAttribute : Attribute
    {
        public VersionTagAttribute(string tag, int number)
        {
            Tag = tag;
            Number = number;
        }

        public string Tag { get; private set; }

        public int Number { get; private set; }
    }

    /// <summary>
    /// Names the protocol version an assembly was built against.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class ReferenceVersionTagAttribute : Attribute
    {
        public ReferenceVersionTagAttribute(string tag, int number)
        {
            VersionTag = new VersionTagAttribute(tag, number);
        }

        public VersionTagAttribute VersionTag { get; private set; }
    }
}
