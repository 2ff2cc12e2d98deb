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
    }

    /// <summary>
    /// No target was found (no reflection, no distance, search without result).
    /// </summary>
    public class NoTargetException : SsiException
    {
        public NoTargetException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The target was lost during the operation.
    /// </summary>
    public class TargetLostException : SsiException
    {
        public TargetLostException(string message)
            : base(message)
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
    }
}
