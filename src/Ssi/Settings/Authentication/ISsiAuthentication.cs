namespace Brimeto.Ssi.Interfaces.Authentication
{
    /// <summary>
    /// Reads and changes the PIN that protects the sensor, and reads its PUK.
    /// </summary>
    public interface ISsiAuthentication : ISsiInterface
    {
        /// <summary>
        /// Sets a new PIN.
        /// </summary>
        /// <param name="pin">The new PIN.</param>
        void SetAuthenticationPin(string pin);

        /// <summary>
        /// Gets the PIN.
        /// </summary>
        string GetAuthenticationPin();

        /// <summary>
        /// Gets the PUK, which unblocks the sensor after wrong PIN entries.
        /// </summary>
        string GetAuthenticationPuk();
    }
}
