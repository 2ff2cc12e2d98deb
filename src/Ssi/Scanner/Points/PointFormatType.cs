namespace Brimeto.Ssi.Interfaces.Scanner.Points
{
    /// <summary>
    /// Form in which a scan delivers its points.
    /// </summary>
    public enum PointFormatType
    {
        /// <summary>Cartesian coordinates only (<see cref="Brimeto.Ssi.Interfaces.Utilities.Point.Cartesian3DPoint"/>).</summary>
        Model = 0,

        /// <summary>Cartesian coordinates and luminance (<see cref="Cartesian3DPointAndLuminance"/>).</summary>
        Cartesian3DAndLuminance = 1,
    }
}
