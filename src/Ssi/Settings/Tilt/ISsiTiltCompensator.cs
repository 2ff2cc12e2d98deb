namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// Switches the instrument's tilt compensator, which corrects measured angles for the tilt of
    /// the instrument, on and off.
    /// </summary>
    public interface ISsiTiltCompensator : ISsiInterface
    {
        /// <summary>
        /// Gets whether the tilt compensator is enabled; each read asks the instrument.
        /// </summary>
        bool IsCompensatorEnabled { get; }

        /// <summary>
        /// Enables the tilt compensator.
        /// </summary>
        void EnableCompensator();

        /// <summary>
        /// Disables the tilt compensator.
        /// </summary>
        void DisableCompensator();
    }
}
