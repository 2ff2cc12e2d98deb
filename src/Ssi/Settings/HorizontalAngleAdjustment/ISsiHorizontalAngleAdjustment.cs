namespace Brimeto.Ssi.Interfaces.TotalStation
{
    /// <summary>
    /// Reads and sets the offset the instrument adds to its horizontal circle reading, so that a
    /// chosen direction reads a chosen horizontal angle.
    /// </summary>
    public interface ISsiHorizontalAngleAdjustment : ISsiInterface
    {
        /// <summary>
        /// Sets the horizontal circle offset.
        /// </summary>
        /// <param name="horizontalAngleOffset">The offset, in radians.</param>
        void SetHorizontalAngleOffset(double horizontalAngleOffset);

        /// <summary>
        /// Gets the horizontal circle offset, in radians.
        /// </summary>
        double GetHorizontalAngleOffset();
    }
}
