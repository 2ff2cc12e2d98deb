using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// Base of the capture parameter classes: the parameter's type and the checks that keep a
    /// value inside its range or its list of choices.
    /// </summary>
    public abstract class CaptureParameterBase : ICaptureParameter
    {
        /// <summary>
        /// Creates a parameter of the given type.
        /// </summary>
        protected CaptureParameterBase(CaptureParameterType captureParameterType)
        {
            CaptureParameterType = captureParameterType;
        }

        /// <inheritdoc />
        public CaptureParameterType CaptureParameterType { get; }

        /// <summary>
        /// Checks that <paramref name="minimum"/> does not exceed <paramref name="maximum"/>.
        /// </summary>
        /// <exception cref="ArgumentException">The range is empty.</exception>
        protected static void CheckRange<T>(T minimum, T maximum) where T : IComparable<T>
        {
            ParameterChecks.CheckRange(minimum, maximum, nameof(minimum), "Minimum {0} exceeds maximum {1}.");
        }

        /// <summary>
        /// Returns <paramref name="value"/> if it lies within [<paramref name="minimum"/>, <paramref name="maximum"/>].
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The value lies outside the range (NaN counts as below any minimum).</exception>
        protected static T CheckInRange<T>(T value, T minimum, T maximum, string paramName) where T : IComparable<T>
        {
            return ParameterChecks.CheckInRange(value, minimum, maximum, paramName, "Value must lie between {1} and {2}.");
        }

        /// <summary>
        /// Copies a list of choices; it must not be empty.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="choices"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="choices"/> is empty.</exception>
        protected static IReadOnlyList<T> CopyChoices<T>(IEnumerable<T> choices, string paramName)
        {
            return ParameterChecks.CopyChoices(choices, paramName, "At least one choice is required.");
        }

        /// <summary>
        /// Returns <paramref name="value"/> if it is one of <paramref name="choices"/>.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">The value is not a choice.</exception>
        protected static T CheckChoice<T>(T value, IEnumerable<T> choices, string paramName)
        {
            return ParameterChecks.CheckChoice(value, choices, paramName, "{0} is not supported; choose one of {1}.");
        }
    }
}
