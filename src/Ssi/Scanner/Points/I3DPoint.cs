namespace Brimeto.Ssi.Interfaces.Utilities.Point
{
    /// <summary>
    /// A point in space, as delivered by a scan. The concrete type (for example
    /// <see cref="Cartesian3DPoint"/>) tells its coordinates and attributes.
    /// </summary>
    public interface I3DPoint
    {
    }

    /// <summary>
    /// A point with Cartesian coordinates in metres, relative to the instrument.
    /// </summary>
    public interface ICartesian3DPoint : I3DPoint
    {
        /// <summary>X coordinate in metres.</summary>
        double X { get; }

        /// <summary>Y coordinate in metres.</summary>
        double Y { get; }

        /// <summary>Z coordinate in metres.</summary>
        double Z { get; }
    }
}
