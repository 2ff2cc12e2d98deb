using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Search
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiSearch"/>: keeps the search state and answers the support
    /// query.
    /// </summary>
    public abstract class SsiSearchBase : ISsiSearch
    {
        private readonly object _stateLock = new object();
        private SearchState _searchState = SearchState.Idle;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.Search"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.Search; }
        }

        /// <summary>
        /// The state of the search. Setting a different value raises <see cref="SearchStateChanged"/>.
        /// </summary>
        public SearchState SearchState
        {
            get
            {
                lock (_stateLock)
                {
                    return _searchState;
                }
            }
            protected set
            {
                SearchState oldState;
                lock (_stateLock)
                {
                    oldState = _searchState;
                    _searchState = value;
                }

                if (oldState != value)
                {
                    var handler = SearchStateChanged;
                    if (handler != null)
                    {
                        handler(this, new StateChangedEventArgs<SearchState>(oldState, value));
                    }
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler<StateChangedEventArgs<SearchState>> SearchStateChanged;

        /// <inheritdoc />
        public bool IsSupported(SearchParameterType parameterType)
        {
            return ListSupportedParameterTypes().Contains(parameterType);
        }

        /// <inheritdoc />
        public abstract IEnumerable<SearchParameterType> ListSupportedParameterTypes();

        /// <inheritdoc />
        public abstract ISearchParameter CreateParameter(SearchParameterType parameterType);

        /// <inheritdoc />
        public abstract bool IsTargetSupported(ITarget target);

        /// <inheritdoc />
        public abstract void Search(ISearchParameter parameter);

        /// <inheritdoc />
        public abstract void CancelSearch();
    }

    /// <summary>
    /// Checks search extents against their range.
    /// </summary>
    internal static class SearchAngleRange
    {
        internal static void CheckRange(double minimum, double maximum, string parameterName)
        {
            if (double.IsNaN(minimum) || double.IsNaN(maximum) || minimum > maximum)
            {
                throw new ArgumentException("The angle range is invalid.", parameterName);
            }
        }

        internal static double Check(double value, double minimum, double maximum)
        {
            if (double.IsNaN(value) || value < minimum || value > maximum)
            {
                throw new ArgumentOutOfRangeException("value", value, "The search angle lies outside the allowed range.");
            }

            return value;
        }
    }

    /// <summary>
    /// A search window around the current direction; both extents start at their minimum.
    /// </summary>
    public class SearchParameterRelativeAngles : ISearchParameterRelativeAngles
    {
        private double _horizontalAngle;
        private double _verticalAngle;

        /// <summary>
        /// Creates the parameter from the ranges of both extents, in radians.
        /// </summary>
        /// <param name="verticalAngleMinimum">Smallest vertical extent.</param>
        /// <param name="verticalAngleMaximum">Largest vertical extent.</param>
        /// <param name="horizontalAngleMinimum">Smallest horizontal extent.</param>
        /// <param name="horizontalAngleMaximum">Largest horizontal extent.</param>
        public SearchParameterRelativeAngles(double verticalAngleMinimum, double verticalAngleMaximum,
                                             double horizontalAngleMinimum, double horizontalAngleMaximum)
        {
            SearchAngleRange.CheckRange(verticalAngleMinimum, verticalAngleMaximum, "verticalAngleMinimum");
            SearchAngleRange.CheckRange(horizontalAngleMinimum, horizontalAngleMaximum, "horizontalAngleMinimum");

            VerticalAngleMinimum = verticalAngleMinimum;
            VerticalAngleMaximum = verticalAngleMaximum;
            HorizontalAngleMinimum = horizontalAngleMinimum;
            HorizontalAngleMaximum = horizontalAngleMaximum;
            _verticalAngle = verticalAngleMinimum;
            _horizontalAngle = horizontalAngleMinimum;
        }

        /// <inheritdoc />
        public SearchParameterType Type
        {
            get { return SearchParameterType.RelativeAngles; }
        }

        /// <inheritdoc />
        public double HorizontalAngle
        {
            get { return _horizontalAngle; }
            set { _horizontalAngle = SearchAngleRange.Check(value, HorizontalAngleMinimum, HorizontalAngleMaximum); }
        }

        /// <inheritdoc />
        public double VerticalAngle
        {
            get { return _verticalAngle; }
            set { _verticalAngle = SearchAngleRange.Check(value, VerticalAngleMinimum, VerticalAngleMaximum); }
        }

        /// <inheritdoc />
        public double HorizontalAngleMinimum { get; private set; }

        /// <inheritdoc />
        public double HorizontalAngleMaximum { get; private set; }

        /// <inheritdoc />
        public double VerticalAngleMinimum { get; private set; }

        /// <inheritdoc />
        public double VerticalAngleMaximum { get; private set; }
    }

    /// <summary>
    /// A horizontal sweep around the current direction; the extent starts at its minimum.
    /// </summary>
    public class SearchParameterHorizontalAngle : ISearchParameterHorizontalAngle
    {
        private double _horizontalAngle;

        /// <summary>
        /// Creates the parameter from the range of the extent, in radians.
        /// </summary>
        /// <param name="horizontalAngleMinimum">Smallest horizontal extent.</param>
        /// <param name="horizontalAngleMaximum">Largest horizontal extent.</param>
        public SearchParameterHorizontalAngle(double horizontalAngleMinimum, double horizontalAngleMaximum)
        {
            SearchAngleRange.CheckRange(horizontalAngleMinimum, horizontalAngleMaximum, "horizontalAngleMinimum");

            HorizontalAngleMinimum = horizontalAngleMinimum;
            HorizontalAngleMaximum = horizontalAngleMaximum;
            _horizontalAngle = horizontalAngleMinimum;
        }

        /// <inheritdoc />
        public SearchParameterType Type
        {
            get { return SearchParameterType.HorizontalAngle; }
        }

        /// <inheritdoc />
        public double HorizontalAngle
        {
            get { return _horizontalAngle; }
            set { _horizontalAngle = SearchAngleRange.Check(value, HorizontalAngleMinimum, HorizontalAngleMaximum); }
        }

        /// <inheritdoc />
        public double HorizontalAngleMinimum { get; private set; }

        /// <inheritdoc />
        public double HorizontalAngleMaximum { get; private set; }
    }
}
