using System;
using System.Collections.Generic;
using System.Globalization;
using Brimeto.Ssi.Connection;

namespace Brimeto.Ssi.DriverCommon.Connection
{
    /// <summary>
    /// Base of the connection parameter classes: holds the parameter type.
    /// </summary>
    public abstract class ConnectionParameterBase : IConnectionParameter
    {
        protected ConnectionParameterBase(ConnectionParameterType type)
        {
            Type = type;
        }

        public ConnectionParameterType Type { get; }
    }

    /// <summary>
    /// Host (IP address literal) and port of a TCP link.
    /// </summary>
    public class ConnectionParameterIPSettings : ConnectionParameterBase, IConnectionParameterIPSettings
    {
        private int _port;

        public ConnectionParameterIPSettings()
            : base(ConnectionParameterType.Ip)
        {
        }

        public string Host { get; set; }

        /// <exception cref="ArgumentOutOfRangeException">The port is not in 0..65535.</exception>
        public int Port
        {
            get { return _port; }
            set
            {
                if (value < 0 || value > 65535)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, "A TCP port is in 0..65535.");
                }
                _port = value;
            }
        }
    }

    /// <summary>
    /// Serial port of a radio link: COM port number, or a device name when Port is 0 or less.
    /// </summary>
    public class ConnectionParameterSerialSettings : ConnectionParameterBase, IConnectionParameterSerialSettings
    {
        public ConnectionParameterSerialSettings()
            : base(ConnectionParameterType.Serial)
        {
        }

        public int Port { get; set; }

        public string DeviceName { get; set; }
    }

    /// <summary>
    /// Channel and network id of a long-range radio link. Channel and NetworkId must lie in
    /// their ranges; the ranges are set by the driver that creates the parameter.
    /// </summary>
    public class ConnectionParameterRadioCommonSettings : ConnectionParameterBase, IConnectionParameterRadioCommonSettings
    {
        private int _channel;
        private int _networkId;

        public ConnectionParameterRadioCommonSettings()
            : base(ConnectionParameterType.RadioCommon)
        {
            ChannelMinimum = int.MinValue;
            ChannelMaximum = int.MaxValue;
            NetworkIdMinimum = int.MinValue;
            NetworkIdMaximum = int.MaxValue;
        }

        /// <exception cref="ArgumentOutOfRangeException">The channel is outside ChannelMinimum..ChannelMaximum.</exception>
        public int Channel
        {
            get { return _channel; }
            set
            {
                if (value < ChannelMinimum || value > ChannelMaximum)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, string.Format(CultureInfo.InvariantCulture, "The channel must be in {0}..{1}.", ChannelMinimum, ChannelMaximum));
                }
                _channel = value;
            }
        }

        /// <exception cref="ArgumentOutOfRangeException">The network id is outside NetworkIdMinimum..NetworkIdMaximum.</exception>
        public int NetworkId
        {
            get { return _networkId; }
            set
            {
                if (value < NetworkIdMinimum || value > NetworkIdMaximum)
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, string.Format(CultureInfo.InvariantCulture, "The network id must be in {0}..{1}.", NetworkIdMinimum, NetworkIdMaximum));
                }
                _networkId = value;
            }
        }

        public int ChannelMinimum { get; internal set; }

        public int ChannelMaximum { get; internal set; }

        public int NetworkIdMinimum { get; internal set; }

        public int NetworkIdMaximum { get; internal set; }
    }

    /// <summary>
    /// PIN for a PIN-protected instrument (empty: none).
    /// </summary>
    public class ConnectionParameterPin : ConnectionParameterBase, IConnectionParameterPin
    {
        public ConnectionParameterPin()
            : base(ConnectionParameterType.Pin)
        {
            Pin = string.Empty;
        }

        public string Pin { get; set; }
    }

    /// <summary>
    /// PUK for a PUK-locked instrument (empty: none).
    /// </summary>
    public class ConnectionParameterPuk : ConnectionParameterBase, IConnectionParameterPuk
    {
        public ConnectionParameterPuk()
            : base(ConnectionParameterType.Puk)
        {
            Puk = string.Empty;
        }

        public string Puk { get; set; }
    }

    /// <summary>
    /// Wireless network parameter of a Wifi link (no values).
    /// </summary>
    public class ConnectionParameterWifiSettings : ConnectionParameterBase, IConnectionParameterWifiSettings
    {
        public ConnectionParameterWifiSettings()
            : base(ConnectionParameterType.WifiSettings)
        {
        }
    }

    /// <summary>
    /// Wireless network parameter of a HaLow link (no values).
    /// </summary>
    public class ConnectionParameterHaLowSettings : ConnectionParameterBase, IConnectionParameterHaLowSettings
    {
        public ConnectionParameterHaLowSettings()
            : base(ConnectionParameterType.HaLow)
        {
        }
    }

    /// <summary>
    /// Free key/value options for diagnosis. Keys compare case-insensitively; Get returns a value
    /// that is not of the requested type as its invariant text.
    /// </summary>
    public class ConnectionParameterDiagnosticSettings : ConnectionParameterBase, IConnectionParameterDiagnosticSettings
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ConnectionParameterDiagnosticSettings()
            : base(ConnectionParameterType.DiagnosticSettings)
        {
        }

        public bool Contains(string key)
        {
            return key != null && _values.ContainsKey(key);
        }

        /// <exception cref="KeyNotFoundException">The key is not set.</exception>
        /// <exception cref="InvalidCastException">The value is no T and T is not string.</exception>
        public T Get<T>(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            object value;
            if (!_values.TryGetValue(key, out value))
            {
                throw new KeyNotFoundException("Diagnostic setting '" + key + "' is not set.");
            }
            if (value == null)
            {
                return default(T);
            }
            if (value is T typed)
            {
                return typed;
            }
            // Settings are read as strings, so any other value is given as its invariant text.
            return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public void Set(string key, object value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            _values[key] = value;
        }
    }
}
