namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// Kind of link to the sensor. Names of the several vocabularies in use that mean the same
    /// link share one value: Usb = USB, Radio = BrimetoAccessory (long-range radio accessory),
    /// WlanClient = WlanServer = Wifi, Tcp = Ethernet.
    /// </summary>
    public enum ConnectionType
    {
        ComPort = 0,
        USB = 1,
        Nfc = 2,
        BrimetoAccessory = 3,
        Wifi = 4,
        Ethernet = 5,
        HaLow = 6,

        /// <summary>
        /// Alias of USB.
        /// </summary>
        Usb = USB,

        /// <summary>
        /// Alias of BrimetoAccessory: serial long-range radio.
        /// </summary>
        Radio = BrimetoAccessory,

        /// <summary>
        /// Alias of Wifi.
        /// </summary>
        WlanClient = Wifi,

        /// <summary>
        /// Alias of Wifi.
        /// </summary>
        WlanServer = Wifi,

        /// <summary>
        /// Alias of Ethernet: plain TCP link.
        /// </summary>
        Tcp = Ethernet,
    }
}
