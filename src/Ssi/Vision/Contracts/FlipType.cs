namespace Brimeto.Contracts.SpatialImaging
{
    /// <summary>
    /// How the pixels of an image are mirrored with respect to the camera's natural orientation.
    /// </summary>
    public enum FlipType
    {
        /// <summary>The image is not mirrored.</summary>
        None = 0,

        /// <summary>The image is mirrored left to right.</summary>
        Horizontal = 1,

        /// <summary>The image is mirrored top to bottom.</summary>
        Vertical = 2,
    }
}
