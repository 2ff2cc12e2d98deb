namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// Kind of a connection parameter. Names of the two vocabularies in use that mean the same
    /// parameter share one value: Serial = ComPort (serial port settings), RadioCommon =
    /// RadioChannel (radio channel and network settings).
    /// </summary>
    public enum ConnectionParameterType
    {
        ComPort = 0,
        Baud = 1,
        FlowControl = 2,
        HardwareVersion = 3,
        RadioChannel = 4,
        RadioNetworkId = 5,
        Ip = 6,
        Pin = 7,
        Puk = 8,
        WifiSettings = 9,
        HaLow = 10,
        DiagnosticSettings = 11,

        /// <summary>
        /// Alias of ComPort.
        /// </summary>
        Serial = ComPort,

        /// <summary>
        /// Alias of RadioChannel.
        /// </summary>
        RadioCommon = RadioChannel,
    }
}
