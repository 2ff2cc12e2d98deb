using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;

namespace Brimeto.Ssi.Interfaces.TotalStation.Search
{
    /// <summary>
    /// Searches for the active prism target around the current direction.
    /// </summary>
    public interface ISsiSearch : ISsiInterface
    {
        /// <summary>
        /// The state of the search.
        /// </summary>
        SearchState SearchState { get; }

        /// <summary>
        /// Lists the search parameter types the instrument supports.
        /// </summary>
        IEnumerable<SearchParameterType> ListSupportedParameterTypes();

        /// <summary>
        /// Creates a search parameter of a supported type with its limits.
        /// </summary>
        ISearchParameter CreateParameter(SearchParameterType parameterType);

        /// <summary>
        /// Whether a search for the given target is possible.
        /// </summary>
        bool IsTargetSupported(ITarget target);

        /// <summary>
        /// Searches for the target in the window the parameter gives; blocks until found or failed.
        /// </summary>
        void Search(ISearchParameter parameter);

        /// <summary>
        /// Stops a running search.
        /// </summary>
        void CancelSearch();
    }

    /// <summary>
    /// State of the search.
    /// </summary>
    public enum SearchState
    {
        /// <summary>No search is running.</summary>
        Idle = 0,

        /// <summary>A search is running.</summary>
        Searching = 1,
    }

    /// <summary>
    /// Kinds of search parameter.
    /// </summary>
    public enum SearchParameterType
    {
        /// <summary>A window of horizontal and vertical extent (<see cref="ISearchParameterRelativeAngles"/>).</summary>
        RelativeAngles = 0,

        /// <summary>A horizontal sweep only (<see cref="ISearchParameterHorizontalAngle"/>).</summary>
        HorizontalAngle = 1,
    }

    /// <summary>
    /// A search parameter; the concrete kind is given by <see cref="Type"/>.
    /// </summary>
    public interface ISearchParameter
    {
        /// <summary>
        /// The kind of parameter, which tells the interface it implements.
        /// </summary>
        SearchParameterType Type { get; }
    }

    /// <summary>
    /// A search window around the current direction.
    /// </summary>
    public interface ISearchParameterRelativeAngles : ISearchParameter
    {
        /// <summary>
        /// Horizontal extent of the window in radians, from <see cref="HorizontalAngleMinimum"/>
        /// to <see cref="HorizontalAngleMaximum"/>.
        /// </summary>
        double HorizontalAngle { get; set; }

        /// <summary>
        /// Vertical extent of the window in radians, from <see cref="VerticalAngleMinimum"/>
        /// to <see cref="VerticalAngleMaximum"/>.
        /// </summary>
        double VerticalAngle { get; set; }

        /// <summary>Smallest horizontal extent (rad).</summary>
        double HorizontalAngleMinimum { get; }

        /// <summary>Largest horizontal extent (rad).</summary>
        double HorizontalAngleMaximum { get; }

        /// <summary>Smallest vertical extent (rad).</summary>
        double VerticalAngleMinimum { get; }

        /// <summary>Largest vertical extent (rad).</summary>
        double VerticalAngleMaximum { get; }
    }

    /// <summary>
    /// A horizontal sweep around the current direction.
    /// </summary>
    public interface ISearchParameterHorizontalAngle : ISearchParameter
    {
        /// <summary>
        /// Horizontal extent of the sweep in radians, from <see cref="HorizontalAngleMinimum"/>
        /// to <see cref="HorizontalAngleMaximum"/>.
        /// </summary>
        double HorizontalAngle { get; set; }

        /// <summary>Smallest horizontal extent (rad).</summary>
        double HorizontalAngleMinimum { get; }

        /// <summary>Largest horizontal extent (rad).</summary>
        double HorizontalAngleMaximum { get; }
    }
}
