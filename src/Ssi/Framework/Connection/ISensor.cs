using System;
using System.Collections.Generic;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// A sensor (instrument) as the application sees it: connect and disconnect it, follow its
    /// connection state and errors, and get the SSI interfaces it offers while connected.
    /// </summary>
    public interface ISensor : IDisposable
    {
        /// <summary>
        /// Raised on every change of ConnectionState.
        /// </summary>
        event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Raised for errors that happen outside of a call.
        /// </summary>
        event EventHandler<SensorErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Raised when a disconnect starts, while the sensor is still connected, so that running
        /// activities (for example video) can be stopped first.
        /// </summary>
        event EventHandler DisconnectRequested;

        ConnectionState ConnectionState { get; }

        /// <summary>
        /// The settings of the last Connect call (null before the first one).
        /// </summary>
        ConnectionSettings ConnectionSettings { get; }

        IEnumerable<ConnectionType> ListSupportedConnectionTypes();

        IEnumerable<ConnectionParameterType> ListSupportedConnectionParameterTypes(ConnectionType connectionType);

        IEnumerable<DisconnectMode> ListSupportedDisconnectModes();

        bool IsSupported(DisconnectMode disconnectMode);

        /// <summary>
        /// Creates a connection parameter with the sensor's default values.
        /// </summary>
        IConnectionParameter CreateConnectionParameter(ConnectionParameterType connectionParameterType);

        void Connect(ConnectionSettings connectionSettings);

        /// <summary>
        /// Asks a running Connect to stop; has no effect unless the sensor is connecting.
        /// </summary>
        void CancelConnect();

        void Disconnect();

        void Disconnect(DisconnectMode disconnectMode);

        /// <summary>
        /// Types of the interfaces the connected sensor offers.
        /// </summary>
        IEnumerable<InterfaceType> ListSupportedInterfaceTypes();

        /// <summary>
        /// Types of the offered interfaces the application's licence allows.
        /// </summary>
        IEnumerable<InterfaceType> ListLicensedInterfaceTypes();

        /// <summary>
        /// The first offered interface of type T, or null when there is none.
        /// </summary>
        T GetInterface<T>() where T : ISsiInterface;

        /// <summary>
        /// The offered interface of type T whose InterfaceType is the given one; throws
        /// OperationNotSupportedException when the sensor does not offer it.
        /// </summary>
        T GetInterface<T>(InterfaceType interfaceType) where T : ISsiInterface;
    }
}
