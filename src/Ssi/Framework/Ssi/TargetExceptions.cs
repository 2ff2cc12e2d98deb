using System;

namespace Brimeto.Ssi
{
    /// <summary>
    /// The operation needs a target, but none is configured on the sensor.
    /// </summary>
    public class NoTargetConfiguredException : SsiException
    {
        public NoTargetConfiguredException()
            : base("No target is configured.")
        {
        }

        public NoTargetConfiguredException(string message)
            : base(message)
        {
        }

        public NoTargetConfiguredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// No target was found (no reflection, no distance, search without result).
    /// </summary>
    public class NoTargetException : SsiException
    {
        public NoTargetException()
            : base("No target found.")
        {
        }

        public NoTargetException(string message)
            : base(message)
        {
        }

        public NoTargetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The target was lost during the operation.
    /// </summary>
    public class TargetLostException : SsiException
    {
        public TargetLostException()
            : base("The target was lost.")
        {
        }

        public TargetLostException(string message)
            : base(message)
        {
        }

        public TargetLostException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The configured target type is not supported by the operation.
    /// </summary>
    public class TargetNotSupportedException : SsiException
    {
        public TargetNotSupportedException()
            : base("The target is not supported.")
        {
        }

        public TargetNotSupportedException(string message)
            : base(message)
        {
        }

        public TargetNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The sensor is in a working mode that does not allow the operation.
    /// </summary>
    [Obsolete]
    public class WorkingModeException : SsiException
    {
        public WorkingModeException()
            : base("The operation is not allowed in the current working mode.")
        {
        }

        public WorkingModeException(string message)
            : base(message)
        {
        }

        public WorkingModeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The laser pointer is on (or in a state) that does not allow the operation.
    /// </summary>
    public class LaserPointerException : SsiException
    {
        public LaserPointerException()
            : base("The operation is not possible while the laser pointer is active.")
        {
        }

        public LaserPointerException(string message)
            : base(message)
        {
        }

        public LaserPointerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The operation needs a laser pointer, but the instrument has none or it is not active.
    /// </summary>
    public class NoLaserPointerException : SsiException
    {
        public NoLaserPointerException()
            : base("No laser pointer is available.")
        {
        }

        public NoLaserPointerException(string message)
            : base(message)
        {
        }

        public NoLaserPointerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
