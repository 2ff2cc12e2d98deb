using System;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// Data of the ISensor.ErrorOccurred event: an error the sensor reports outside of a call
    /// (for example a broken capability or an instrument error event).
    /// </summary>
    public class SensorErrorEventArgs : EventArgs
    {
        public SensorErrorEventArgs(ISensor sensor, SsiException exception)
        {
            Sensor = sensor;
            Exception = exception;
        }

        /// <summary>
        /// The sensor that reported the error.
        /// </summary>
        public ISensor Sensor { get; }

        /// <summary>
        /// The error.
        /// </summary>
        public SsiException Exception { get; }
    }
}
