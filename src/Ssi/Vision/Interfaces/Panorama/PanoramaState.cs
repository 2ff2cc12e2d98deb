namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    /// <summary>
    /// Whether a panorama is running.
    /// </summary>
    public enum PanoramaState
    {
        /// <summary>No panorama is running; a new one can be started.</summary>
        Idle = 0,

        /// <summary>Same as <see cref="Idle"/>.</summary>
        Ready = Idle,

        /// <summary>A panorama is being captured; images and status updates arrive.</summary>
        Processing = 1,

        /// <summary>Same as <see cref="Processing"/>.</summary>
        Running = Processing,

        /// <summary>Same as <see cref="Processing"/>.</summary>
        Started = Processing,
    }
}
