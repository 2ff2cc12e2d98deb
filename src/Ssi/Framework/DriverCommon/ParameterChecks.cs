using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// The checks that keep a parameter value inside its range or its list of choices, shared by
    /// the parameter classes of the interfaces. Each check throws with the caller's parameter name
    /// and message; a message is a format string whose placeholders the method names (a message
    /// without placeholders is used as it is).
    /// </summary>
    internal static class ParameterChecks
    {
        /// <summary>
        /// Checks that <paramref name="minimum"/> does not exceed <paramref name="maximum"/>.
        /// </summary>
        /// <param name="minimum">The lower limit.</param>
        /// <param name="maximum">The upper limit.</param>
        /// <param name="paramName">The parameter named by the exception; may be null.</param>
        /// <param name="message">The message; {0} is the minimum, {1} the maximum.</param>
        /// <exception cref="ArgumentException">The range is empty.</exception>
        internal static void CheckRange<T>(T minimum, T maximum, string paramName, string message) where T : IComparable<T>
        {
            if (minimum.CompareTo(maximum) > 0)
            {
                throw new ArgumentException(string.Format(message, minimum, maximum), paramName);
            }
        }

        /// <summary>
        /// Checks that <paramref name="minimum"/> does not exceed <paramref name="maximum"/> and
        /// that neither is NaN.
        /// </summary>
        /// <param name="minimum">The lower limit.</param>
        /// <param name="maximum">The upper limit.</param>
        /// <param name="paramName">The parameter named by the exception; may be null.</param>
        /// <param name="message">The message; {0} is the minimum, {1} the maximum.</param>
        /// <exception cref="ArgumentException">The range is empty or a limit is NaN.</exception>
        internal static void CheckRange(double minimum, double maximum, string paramName, string message)
        {
            if (double.IsNaN(minimum) || double.IsNaN(maximum) || minimum > maximum)
            {
                throw new ArgumentException(string.Format(message, minimum, maximum), paramName);
            }
        }

        /// <summary>
        /// Returns <paramref name="value"/> if it lies within [<paramref name="minimum"/>, <paramref name="maximum"/>].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minimum">The lower limit.</param>
        /// <param name="maximum">The upper limit.</param>
        /// <param name="paramName">The parameter named by the exception.</param>
        /// <param name="message">The message; {0} is the value, {1} the minimum, {2} the maximum.</param>
        /// <exception cref="ArgumentOutOfRangeException">The value lies outside the range.</exception>
        internal static T CheckInRange<T>(T value, T minimum, T maximum, string paramName, string message) where T : IComparable<T>
        {
            if (!(value.CompareTo(minimum) >= 0 && value.CompareTo(maximum) <= 0))
            {
                throw new ArgumentOutOfRangeException(paramName, value, string.Format(message, value, minimum, maximum));
            }
            return value;
        }

        /// <summary>
        /// Returns <paramref name="value"/> if it lies within [<paramref name="minimum"/>, <paramref name="maximum"/>];
        /// NaN lies in no range.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="minimum">The lower limit.</param>
        /// <param name="maximum">The upper limit.</param>
        /// <param name="paramName">The parameter named by the exception.</param>
        /// <param name="message">The message; {0} is the value, {1} the minimum, {2} the maximum.</param>
        /// <exception cref="ArgumentOutOfRangeException">The value lies outside the range or is NaN.</exception>
        internal static double CheckInRange(double value, double minimum, double maximum, string paramName, string message)
        {
            if (!(value >= minimum && value <= maximum))
            {
                throw new ArgumentOutOfRangeException(paramName, value, string.Format(message, value, minimum, maximum));
            }
            return value;
        }

        /// <summary>
        /// Returns <paramref name="value"/> if it is a finite number.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="paramName">The parameter named by the exception.</param>
        /// <param name="message">The message; {0} is the value.</param>
        /// <exception cref="ArgumentException">The value is NaN or infinite.</exception>
        internal static double CheckFinite(double value, string paramName, string message)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                throw new ArgumentException(string.Format(message, value), paramName);
            }
            return value;
        }

        /// <summary>
        /// Copies a list of choices without repeats; it must not be empty.
        /// </summary>
        /// <param name="choices">The choices.</param>
        /// <param name="paramName">The parameter named by the exception.</param>
        /// <param name="emptyMessage">The message when there is no choice.</param>
        /// <exception cref="ArgumentNullException"><paramref name="choices"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="choices"/> is empty.</exception>
        internal static IReadOnlyList<T> CopyChoices<T>(IEnumerable<T> choices, string paramName, string emptyMessage)
        {
            if (choices == null)
            {
                throw new ArgumentNullException(paramName);
            }
            var list = choices.Distinct().ToList();
            if (list.Count == 0)
            {
                throw new ArgumentException(emptyMessage, paramName);
            }
            return list.AsReadOnly();
        }

        /// <summary>
        /// Returns <paramref name="value"/> if it is one of <paramref name="choices"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="choices">The choices.</param>
        /// <param name="paramName">The parameter named by the exception.</param>
        /// <param name="message">The message; {0} is the value, {1} the choices separated by ", ".</param>
        /// <exception cref="ArgumentOutOfRangeException">The value is not a choice.</exception>
        internal static T CheckChoice<T>(T value, IEnumerable<T> choices, string paramName, string message)
        {
            if (!choices.Contains(value))
            {
                throw new ArgumentOutOfRangeException(paramName, value, string.Format(message, value, string.Join(", ", choices)));
            }
            return value;
        }
    }
}
