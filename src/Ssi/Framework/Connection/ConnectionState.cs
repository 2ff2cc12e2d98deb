using System;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// State of the connection to a sensor. Linkup is an alias of Connected, Linkdown an alias of
    /// LowBattery (the link is lost and the driver waits for it to come back).
    /// </summary>
    public enum ConnectionState
    {
        Disconnected = 0,
        Connecting = 1,
        Connected = 2,
        Disconnecting = 3,
        LowBattery = 4,

        /// <summary>
        /// Alias of Connected.
        /// </summary>
        Linkup = Connected,

        /// <summary>
        /// Alias of LowBattery.
        /// </summary>
        Linkdown = LowBattery,
    }

    /// <summary>
    /// Data of the ConnectionStateChanged event: the new state and the one before it.
    /// </summary>
    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionStateChangedEventArgs(ConnectionState connectionState, ConnectionState previousConnectionState)
        {
            ConnectionState = connectionState;
            PreviousConnectionState = previousConnectionState;
        }

        /// <summary>
        /// The state the sensor has entered.
        /// </summary>
        public ConnectionState ConnectionState { get; }

        /// <summary>
        /// The state the sensor has left.
        /// </summary>
        public ConnectionState PreviousConnectionState { get; }
    }
}
