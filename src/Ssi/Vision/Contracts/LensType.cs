namespace Brimeto.Contracts.SpatialImaging
{
    /// <summary>
    /// Projection model of a camera lens, used by the intrinsic distortion property of an image.
    /// </summary>
    public enum LensType
    {
        /// <summary>Central (pinhole) projection: the image radius grows with the tangent of the field angle.</summary>
        RectiLinear = 0,

        /// <summary>Equidistant (f-theta) projection: the image radius grows linearly with the field angle.</summary>
        Equidistant = 1,
    }
}
