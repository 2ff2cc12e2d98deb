namespace Brimeto.Ssi.Interfaces.SensorProperties
{
    /// <summary>
    /// One identity property of the sensor (firmware, model, name, serial number).
    /// </summary>
    public interface ISensorProperty
    {
        /// <summary>
        /// Gets the value of the property.
        /// </summary>
        string Value { get; }
    }
}
