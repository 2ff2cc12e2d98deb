namespace Brimeto.Ssi.Interfaces.Utilities.Frame
{
    /// <summary>
    /// Shape of a frame (the region a scan or panorama covers).
    /// </summary>
    /// <remarks>
    /// The SSI API names the shapes in several vocabularies (scanner, panorama, instrument
    /// estimate); names of one shape share a value:
    /// <list type="bullet">
    /// <item><description><see cref="Rectangular"/> = <see cref="FrameRectangular"/> = <see cref="Rectangle"/> = <see cref="Sector"/>:
    /// from the upper-left to the lower-right corner, horizontally clockwise.</description></item>
    /// <item><description><see cref="RectangularCw"/> = <see cref="FrameRectangularComplementary"/> =
    /// <see cref="RectangleLimitedHaReverse"/> = <see cref="Frame"/>: the same corners, the horizontal range
    /// taken the other way round (from the lower-right to the upper-left corner).</description></item>
    /// <item><description><see cref="Polygonal"/> = <see cref="FramePolygonal"/> = <see cref="Polygon"/> =
    /// <see cref="MultiSector"/>: inside a polygon of directions.</description></item>
    /// <item><description><see cref="Planar"/> = <see cref="FramePlanar"/>: a polygon on a plane.</description></item>
    /// <item><description><see cref="Dome"/> = <see cref="FrameDome"/>: all around, from the zenith down to a vertical angle.</description></item>
    /// <item><description><see cref="Full"/> = <see cref="FrameFull"/> = <see cref="SphericalFrame"/>: all around, the
    /// whole vertical range.</description></item>
    /// <item><description><see cref="Ring"/> = <see cref="FrameRing"/>: all around, between two vertical angles.</description></item>
    /// </list>
    /// </remarks>
    public enum FrameType
    {
        /// <summary>Rectangle from the upper-left to the lower-right corner.</summary>
        Rectangular = 0,

        /// <summary>Same as <see cref="Rectangular"/>.</summary>
        FrameRectangular = Rectangular,

        /// <summary>Same as <see cref="Rectangular"/>.</summary>
        Rectangle = Rectangular,

        /// <summary>Same as <see cref="Rectangular"/>.</summary>
        Sector = Rectangular,

        /// <summary>Rectangle whose horizontal range runs from the lower-right to the upper-left corner.</summary>
        RectangularCw = 1,

        /// <summary>Same as <see cref="RectangularCw"/>.</summary>
        FrameRectangularComplementary = RectangularCw,

        /// <summary>Same as <see cref="RectangularCw"/>.</summary>
        RectangleLimitedHaReverse = RectangularCw,

        /// <summary>Same as <see cref="RectangularCw"/>.</summary>
        Frame = RectangularCw,

        /// <summary>Polygon of directions.</summary>
        Polygonal = 2,

        /// <summary>Same as <see cref="Polygonal"/>.</summary>
        FramePolygonal = Polygonal,

        /// <summary>Same as <see cref="Polygonal"/>.</summary>
        Polygon = Polygonal,

        /// <summary>Same as <see cref="Polygonal"/>.</summary>
        MultiSector = Polygonal,

        /// <summary>Polygon on a plane.</summary>
        Planar = 3,

        /// <summary>Same as <see cref="Planar"/>.</summary>
        FramePlanar = Planar,

        /// <summary>All around, from the zenith down to a vertical angle.</summary>
        Dome = 4,

        /// <summary>Same as <see cref="Dome"/>.</summary>
        FrameDome = Dome,

        /// <summary>All around, over the whole vertical range.</summary>
        Full = 5,

        /// <summary>Same as <see cref="Full"/>.</summary>
        FrameFull = Full,

        /// <summary>Same as <see cref="Full"/>.</summary>
        SphericalFrame = Full,

        /// <summary>All around, between two vertical angles.</summary>
        Ring = 6,

        /// <summary>Same as <see cref="Ring"/>.</summary>
        FrameRing = Ring,

        /// <summary>Rectangle limited to vertical angles of face 1 (instrument estimate vocabulary).</summary>
        RectangleLimitedVaPositiveSide = 7,

        /// <summary>Rectangle limited to vertical angles of face 2 (instrument estimate vocabulary).</summary>
        RectangleLimitedVaNegativeSide = 8,

        /// <summary>Rectangle whose limits are not known (instrument estimate vocabulary).</summary>
        RectangleUnknownLimit = 9,
    }
}
