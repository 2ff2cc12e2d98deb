using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.SensorProperties;

namespace Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties
{
    /// <summary>
    /// Base of an <see cref="ISsiSensorProperties"/> implementation: answers every query from the
    /// driver's <see cref="Properties"/>, which are read anew on each call.
    /// </summary>
    public abstract class SsiSensorPropertiesBase : ISsiSensorProperties
    {
        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.SensorProperties; }
        }

        /// <summary>
        /// Gets the properties of the sensor; enumerated once per public call.
        /// </summary>
        protected abstract IEnumerable<ISensorProperty> Properties { get; }

        /// <inheritdoc />
        public IEnumerable<ISensorProperty> ListSensorProperties()
        {
            return Properties.ToList();
        }

        /// <inheritdoc />
        public bool IsSupported<TSensorProperty>() where TSensorProperty : ISensorProperty
        {
            return Properties.OfType<TSensorProperty>().Any();
        }

        /// <inheritdoc />
        public TSensorProperty GetSensorProperty<TSensorProperty>() where TSensorProperty : ISensorProperty
        {
            foreach (var property in Properties.OfType<TSensorProperty>())
            {
                return property;
            }
            throw new NotSupportedException(string.Format("The sensor does not report the property {0}.", typeof(TSensorProperty).Name));
        }
    }
}
