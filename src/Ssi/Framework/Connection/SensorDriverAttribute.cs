using System;
using Brimeto.Ssi.DriverCommon.Interfaces;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// Marks a sensor driver class (a DriverBase) and names its metadata: a type implementing
    /// IDriverInformation. A host finds drivers by this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class SensorDriverAttribute : Attribute
    {
        public SensorDriverAttribute(Type metadataType)
        {
            if (metadataType == null)
            {
                throw new ArgumentNullException(nameof(metadataType));
            }
            if (!typeof(IDriverInformation).IsAssignableFrom(metadataType))
            {
                throw new ArgumentException("The metadata type must implement IDriverInformation.", nameof(metadataType));
            }
            MetadataType = metadataType;
        }

        /// <summary>
        /// The type that describes the driver (implements IDriverInformation).
        /// </summary>
        public Type MetadataType { get; }
    }
}
