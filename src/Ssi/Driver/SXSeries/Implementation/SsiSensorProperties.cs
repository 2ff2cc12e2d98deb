/*
 * Lists the sensor's firmware, model, name and serial number as properties, each read from the
 * instrument. The getter is an iterator, so the connection check and every instrument query run
 * only as the caller enumerates, and each new enumeration queries the instrument again.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.SensorProperties;
using Brimeto.Ssi.Interfaces.SensorProperties;

namespace Brimeto.Ssi.Driver.SXSeries.Implementation
{
    internal class SsiSensorProperties : SsiSensorPropertiesBase
    {        
        private readonly SXSeriesSensor _sensor;

        /// <summary>
        /// Initializes a new instance of the <see cref="SsiSensorProperties"/> class.
        /// </summary>
        public SsiSensorProperties(SXSeriesSensor sensor)
        {
            _sensor = sensor;
        }

        /// <summary>
        /// Gets the list of sensor properties of the sensor.  
        /// </summary>
        protected override IEnumerable<ISensorProperty> Properties
        {
            get
            {
                // Throws on the first MoveNext rather than when the property is read.
                _sensor.CheckConnected();

                yield return new SensorFirmwareProperty
                {
                    Value = _sensor.Instrument.GetFirmware()
                };

                yield return new SensorModelProperty
                {
                    Value = _sensor.Instrument.GetModel()
                };

                yield return new SensorNameProperty
                {
                    Value = _sensor.Instrument.GetInstrumentName()
                };

                yield return new SensorSerialNumberProperty
                {
                    Value = _sensor.Instrument.GetSerialNumber()
                };            
            }
        }
    }
}
