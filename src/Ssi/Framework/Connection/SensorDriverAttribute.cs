using System;
using Brimeto.Ssi.DriverCommon.Interfaces;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// Marks a sensor driver class (a DriverBase) and ties it to its metadata: a type implementing
    /// IDriverInformation with a parameterless constructor. A host finds drivers by this
    /// attribute; the driver base reads the licence name to check from the metadata.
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

        /// <summary>
        /// Creates an instance of the metadata type (its constructor may be non-public).
        /// </summary>
        public IDriverInformation CreateDriverInformation()
        {
            return (IDriverInformation)Activator.CreateInstance(MetadataType, true);
        }
    }
}
