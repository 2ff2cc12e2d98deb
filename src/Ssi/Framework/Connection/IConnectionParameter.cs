namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// A parameter of a connection. Create one with ISensor.CreateConnectionParameter, cast it to
    /// its interface to set values and add it to the ConnectionSettings.
    /// </summary>
    public interface IConnectionParameter
    {
        /// <summary>
        /// The kind of this parameter.
        /// </summary>
        ConnectionParameterType Type { get; }
    }

    /// <summary>
    /// Address of a TCP link (Wifi, Ethernet, HaLow). Host must be an IP address literal.
    /// </summary>
    public interface IConnectionParameterIPSettings : IConnectionParameter
    {
        string Host { get; set; }

        int Port { get; set; }
    }

    /// <summary>
    /// Serial port of a radio link: a COM port number (greater than 0) or, when Port is 0 or
    /// less, a device name.
    /// </summary>
    public interface IConnectionParameterSerialSettings : IConnectionParameter
    {
        int Port { get; set; }

        string DeviceName { get; set; }
    }

    /// <summary>
    /// Channel and network id of a long-range radio link, with their allowed ranges.
    /// </summary>
    public interface IConnectionParameterRadioCommonSettings : IConnectionParameter
    {
        int Channel { get; set; }

        int NetworkId { get; set; }

        int ChannelMinimum { get; }

        int ChannelMaximum { get; }

        int NetworkIdMinimum { get; }

        int NetworkIdMaximum { get; }
    }

    /// <summary>
    /// PIN used to unlock a PIN-protected instrument while connecting.
    /// </summary>
    public interface IConnectionParameterPin : IConnectionParameter
    {
        string Pin { get; set; }
    }

    /// <summary>
    /// PUK used to unlock a PUK-locked instrument while connecting.
    /// </summary>
    public interface IConnectionParameterPuk : IConnectionParameter
    {
        string Puk { get; set; }
    }

    /// <summary>
    /// Wireless network parameter of a Wifi link; it carries no values, as Connect reads none.
    /// </summary>
    public interface IConnectionParameterWifiSettings : IConnectionParameter
    {
    }

    /// <summary>
    /// Wireless network parameter of a HaLow link; it carries no values, as Connect reads none.
    /// </summary>
    public interface IConnectionParameterHaLowSettings : IConnectionParameter
    {
    }

    /// <summary>
    /// Free key/value options for diagnosis (for example LOGTRAFFIC=Off, UDP=enable).
    /// </summary>
    public interface IConnectionParameterDiagnosticSettings : IConnectionParameter
    {
        bool Contains(string key);

        T Get<T>(string key);

        void Set(string key, object value);
    }
}
