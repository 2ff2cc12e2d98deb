namespace Brimeto.Ssi
{
    /// <summary>
    /// Encryption of a wireless network; shared by the Wi-Fi and the HaLow configuration (it lives
    /// beside <see cref="Channel"/>, which both use as well).
    /// </summary>
    /// <remarks><see cref="Disabled"/> is the same value as <see cref="None"/>.</remarks>
    public enum EncryptionType
    {
        /// <summary>No encryption.</summary>
        None = 0,

        /// <summary>A WEP or WPA key.</summary>
        WEPKey = 1,

        /// <summary>WPA2.</summary>
        WPA2 = 2,

        /// <summary>WPA3.</summary>
        WPA3 = 3,

        /// <summary>Same as <see cref="None"/>.</summary>
        Disabled = None,
    }
}
