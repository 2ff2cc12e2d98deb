namespace Brimeto.Ssi.Interfaces.Scanner.Points
{
    /// <summary>
    /// Form in which a scan delivers its points.
    /// </summary>
    /// <remarks>
    /// The instrument measures one form, Cartesian coordinates with a luminance, and the scanner
    /// lists it as <see cref="Model"/>; the two names are one value.
    /// </remarks>
    public enum PointFormatType
    {
        /// <summary>Cartesian coordinates and luminance (<see cref="Cartesian3DPointAndLuminance"/>).</summary>
        Cartesian3DAndLuminance = 0,

        /// <summary>The instrument's own form: same as <see cref="Cartesian3DAndLuminance"/>.</summary>
        Model = Cartesian3DAndLuminance,
    }
}
