using System;

namespace Brimeto.Ssi.Interfaces.Calibration
{
    /// <summary>
    /// Type-safe enumeration of calibration parameter types. Each value is a singleton (a static
    /// of this class or of a holder such as CalibrationParameterTypeVision) and compares by
    /// reference.
    /// </summary>
    public class CalibrationParameterType
    {
        /// <summary>
        /// Ignore warnings (unsuitable position, distance …) and keep the result; see
        /// <see cref="ICalibrationParameterIgnoreWarning"/>.
        /// </summary>
        public static readonly CalibrationParameterType IgnoreWarning = new CalibrationParameterType("IgnoreWarning");

        /// <summary>
        /// Creates a parameter type; only the static holders create values.
        /// </summary>
        /// <param name="name">Name of the type, shown by <see cref="ToString"/>.</param>
        protected internal CalibrationParameterType(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Name of the type.
        /// </summary>
        public string Name { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Type-safe enumeration of calibration requirement types. Each value is a singleton held by
    /// a static holder (for example CalibrationRequirementTypeTotalstation) and compares by
    /// reference.
    /// </summary>
    public class CalibrationRequirementType
    {
        /// <summary>
        /// Creates a requirement type; only the static holders create values.
        /// </summary>
        /// <param name="name">Name of the type, shown by <see cref="ToString"/>.</param>
        protected internal CalibrationRequirementType(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Name of the type.
        /// </summary>
        public string Name { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return Name;
        }
    }
}
