using System;

namespace Brimeto.Ssi
{
    /// <summary>
    /// The sensor reported an error while executing an operation.
    /// </summary>
    public class SensorException : SsiException
    {
        public SensorException(string message)
            : base(message)
        {
        }

        public SensorException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The sensor is executing another operation and cannot accept this one now.
    /// </summary>
    public class SensorBusyException : SsiException
    {
        public SensorBusyException()
            : base("The sensor is busy executing another operation.")
        {
        }

        public SensorBusyException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The operation needs a connected sensor.
    /// </summary>
    public class NotConnectedException : SsiException
    {
        public NotConnectedException()
            : base("The sensor is not connected.")
        {
        }

        public NotConnectedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Connect was called on a sensor that is not disconnected.
    /// </summary>
    public class AlreadyConnectedException : SsiException
    {
        public AlreadyConnectedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A mode (disconnect mode, turn type, target type …) is not supported by the sensor.
    /// </summary>
    public class NotSupportedModeException : SsiException
    {
        public NotSupportedModeException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// An operation did not complete in the time allowed.
    /// </summary>
    public class OperationTimeoutException : SsiException
    {
        public OperationTimeoutException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The sensor or its firmware does not support the requested operation.
    /// </summary>
    public class OperationNotSupportedException : SsiException
    {
        public OperationNotSupportedException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Another client holds the instrument.
    /// </summary>
    public class InstrumentInUseException : SsiException
    {
        public InstrumentInUseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The instrument lacks the factory configuration the driver needs.
    /// </summary>
    public class InstrumentConfigurationMissingException : SsiException
    {
        public InstrumentConfigurationMissingException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A parameter handed to the SSI API is invalid or out of range.
    /// </summary>
    public class InvalidParameterException : SsiException
    {
        public InvalidParameterException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The application licence does not license the feature (driver) that was asked for.
    /// </summary>
    public class FeatureNotLicensedException : SsiException
    {
        public FeatureNotLicensedException(string message, string featureName)
            : base(message)
        {
            FeatureName = featureName;
        }

        public FeatureNotLicensedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Name of the feature that is not licensed, when known.
        /// </summary>
        public string FeatureName { get; }
    }
}
