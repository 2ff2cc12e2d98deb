using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.Search;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation.Search
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiSearch"/>: keeps the search state.
    /// </summary>
    public abstract class SsiSearchBase : ISsiSearch
    {
        private volatile SearchState _searchState = SearchState.Idle;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.Search"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.Search; }
        }

        /// <summary>
        /// The state of the search.
        /// </summary>
        public SearchState SearchState
        {
            get { return _searchState; }
            protected set { _searchState = value; }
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
            ParameterChecks.CheckRange(verticalAngleMinimum, verticalAngleMaximum, "verticalAngleMinimum", "The angle range is invalid.");
            ParameterChecks.CheckRange(horizontalAngleMinimum, horizontalAngleMaximum, "horizontalAngleMinimum", "The angle range is invalid.");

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
            set { _horizontalAngle = ParameterChecks.CheckInRange(value, HorizontalAngleMinimum, HorizontalAngleMaximum, "value", "The search angle lies outside the allowed range."); }
        }

        /// <inheritdoc />
        public double VerticalAngle
        {
            get { return _verticalAngle; }
            set { _verticalAngle = ParameterChecks.CheckInRange(value, VerticalAngleMinimum, VerticalAngleMaximum, "value", "The search angle lies outside the allowed range."); }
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
            ParameterChecks.CheckRange(horizontalAngleMinimum, horizontalAngleMaximum, "horizontalAngleMinimum", "The angle range is invalid.");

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
            set { _horizontalAngle = ParameterChecks.CheckInRange(value, HorizontalAngleMinimum, HorizontalAngleMaximum, "value", "The search angle lies outside the allowed range."); }
        }

        /// <inheritdoc />
        public double HorizontalAngleMinimum { get; private set; }

        /// <inheritdoc />
        public double HorizontalAngleMaximum { get; private set; }
    }
}
