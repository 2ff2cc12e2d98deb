using System.Collections.Generic;

namespace Brimeto.Ssi.Interfaces.SensorProperties
{
    /// <summary>
    /// Reports the identity of the sensor: firmware, model, name and serial number.
    /// </summary>
    public interface ISsiSensorProperties : ISsiInterface
    {
        /// <summary>
        /// Lists every property the sensor reports.
        /// </summary>
        IEnumerable<ISensorProperty> ListSensorProperties();

        /// <summary>
        /// Tells whether the sensor reports a property of the given kind.
        /// </summary>
        /// <typeparam name="TSensorProperty">The kind of property, for example
        /// <see cref="SensorSerialNumberProperty"/>.</typeparam>
        bool IsSupported<TSensorProperty>() where TSensorProperty : ISensorProperty;

        /// <summary>
        /// Gets the property of the given kind.
        /// </summary>
        /// <typeparam name="TSensorProperty">The kind of property, for example
        /// <see cref="SensorSerialNumberProperty"/>.</typeparam>
        /// <exception cref="System.NotSupportedException">The sensor does not report a property
        /// of that kind.</exception>
        TSensorProperty GetSensorProperty<TSensorProperty>() where TSensorProperty : ISensorProperty;
    }
}
