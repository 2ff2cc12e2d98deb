using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.ExceptionServices;
using Brimeto.Ssi.Connection;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Base of every sensor. It owns the connection state and its events: setting
    /// ConnectionState raises DisconnectRequested (when a disconnect starts, before the state
    /// changes), calls OnConnected / OnDisconnecting and raises ConnectionStateChanged. It also
    /// provides the logging helpers, the typed interface lookup and the dispose pattern. Derived
    /// drivers implement connecting, disconnecting and the interface list.
    /// </summary>
    public abstract class SensorBase : ISensor
    {
        private readonly object _stateLock = new object();

        private ConnectionState _connectionState = ConnectionState.Disconnected;

        private Logger _defaultLogger;

        private bool _disposed;

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        public event EventHandler<SensorErrorEventArgs> ErrorOccurred;

        public event EventHandler DisconnectRequested;

        /// <summary>
        /// The connection state. Setting a new value: entering Disconnecting from another state
        /// first raises DisconnectRequested (the old state still holds); then the state changes,
        /// OnConnected (on entering Connected) or OnDisconnecting (on entering Disconnecting) is
        /// called and ConnectionStateChanged is raised. Setting the current value does nothing.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                lock (_stateLock)
                {
                    return _connectionState;
                }
            }
            protected set
            {
                lock (_stateLock)
                {
                    if (_connectionState == value)
                    {
                        return;
                    }
                }

                if (value == ConnectionState.Disconnecting)
                {
                    InvokeEach(DisconnectRequested, handler => handler(this, EventArgs.Empty), nameof(DisconnectRequested), "A DisconnectRequested handler failed.");
                }

                ConnectionState previous;
                lock (_stateLock)
                {
                    previous = _connectionState;
                    if (previous == value)
                    {
                        return;
                    }
                    _connectionState = value;
                }

                if (value == ConnectionState.Connected)
                {
                    RunStateHook(OnConnected, nameof(OnConnected));
                }
                else if (value == ConnectionState.Disconnecting)
                {
                    RunStateHook(OnDisconnecting, nameof(OnDisconnecting));
                }

                var e = new ConnectionStateChangedEventArgs(value, previous);
                InvokeEach(ConnectionStateChanged, handler => handler(this, e), nameof(ConnectionStateChanged), "A ConnectionStateChanged handler failed.");
            }
        }

        /// <summary>
        /// The settings of the last Connect call.
        /// </summary>
        public ConnectionSettings ConnectionSettings { get; protected set; }

        /// <summary>
        /// The sensor's logger; drivers override it with one named after their licence.
        /// </summary>
        protected virtual Logger Logger
        {
            get
            {
                return _defaultLogger ?? (_defaultLogger = new Logger(GetType().Name));
            }
        }

        public abstract IEnumerable<ConnectionType> ListSupportedConnectionTypes();

        public abstract IEnumerable<ConnectionParameterType> ListSupportedConnectionParameterTypes(ConnectionType connectionType);

        public abstract IEnumerable<DisconnectMode> ListSupportedDisconnectModes();

        public abstract IConnectionParameter CreateConnectionParameter(ConnectionParameterType connectionParameterType);

        public abstract void Connect(ConnectionSettings connectionSettings);

        public abstract void CancelConnect();

        public abstract void Disconnect();

        public abstract void Disconnect(DisconnectMode disconnectMode);

        public abstract IEnumerable<InterfaceType> ListSupportedInterfaceTypes();

        public abstract IEnumerable<InterfaceType> ListLicensedInterfaceTypes();

        public abstract T GetInterface<T>() where T : ISsiInterface;

        /// <summary>
        /// True when the mode is one of ListSupportedDisconnectModes (aliases of a listed mode
        /// count, as they share its value).
        /// </summary>
        public bool IsSupported(DisconnectMode disconnectMode)
        {
            IEnumerable<DisconnectMode> modes = ListSupportedDisconnectModes();
            return modes != null && modes.Contains(disconnectMode);
        }

        /// <summary>
        /// The interface of type T registered as the given interface type.
        /// </summary>
        /// <exception cref="OperationNotSupportedException">The sensor offers no such interface.</exception>
        public T GetInterface<T>(InterfaceType interfaceType) where T : ISsiInterface
        {
            if (interfaceType == null)
            {
                throw new ArgumentNullException(nameof(interfaceType));
            }

            T candidate = GetInterface<T>();
            if (candidate == null || candidate.InterfaceType != interfaceType)
            {
                throw new OperationNotSupportedException(string.Format("The sensor does not offer interface {0} as {1}.", interfaceType, typeof(T).Name));
            }
            return candidate;
        }

        /// <summary>
        /// Logs the exception as an error and throws it again (with its original stack). Never
        /// returns.
        /// </summary>
        [DoesNotReturn]
        public void LogAndThrowException(string method, Exception exception, string format = "", params object[] args)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }
            ErrorLog(method, exception, format, args);
            ExceptionDispatchInfo.Capture(exception).Throw();
        }

        /// <summary>
        /// Writes an error line for the method with the exception and an optional message.
        /// </summary>
        public void ErrorLog(string method, Exception exception, string format, params object[] args)
        {
            Logger logger = SafeLogger();
            logger?.Error(method, exception, format, args);
        }

        /// <summary>
        /// Writes an error line for the method.
        /// </summary>
        public void ErrorLog(string method, string message)
        {
            Logger logger = SafeLogger();
            logger?.Error(method, "{0}", message);
        }

        /// <summary>
        /// Writes a debug line for the method.
        /// </summary>
        public void DebugLog(string method, string format, params object[] args)
        {
            Logger logger = SafeLogger();
            logger?.Debug(method, format, args);
        }

        /// <summary>
        /// Raises ErrorOccurred.
        /// </summary>
        protected void OnErrorOccurred(SensorErrorEventArgs e)
        {
            InvokeEach(ErrorOccurred, handler => handler(this, e), nameof(OnErrorOccurred), "An ErrorOccurred handler failed.");
        }

        /// <summary>
        /// Called when the state becomes Connected (after a connect or when the link comes back).
        /// </summary>
        protected virtual void OnConnected()
        {
        }

        /// <summary>
        /// Called when the state becomes Disconnecting.
        /// </summary>
        protected virtual void OnDisconnecting()
        {
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the sensor's resources; disposing is false when called from a finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        private Logger SafeLogger()
        {
            try
            {
                return Logger;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void RunStateHook(Action hook, string name)
        {
            try
            {
                hook();
            }
            catch (Exception ex)
            {
                // A failing hook must not undo the state change; it is reported instead.
                ErrorLog(name, ex, "State change hook failed.");
                SsiException ssiException = ex as SsiException ?? new SsiException(name + " failed: " + ex.Message, ex);
                OnErrorOccurred(new SensorErrorEventArgs(this, ssiException));
            }
        }

        /// <summary>
        /// Calls each handler of an event in turn. A handler that throws is logged under the name
        /// with the message, and the remaining handlers still run.
        /// </summary>
        private void InvokeEach<THandler>(THandler handlers, Action<THandler> invoke, string name, string message) where THandler : Delegate
        {
            if (handlers == null)
            {
                return;
            }
            foreach (THandler single in handlers.GetInvocationList().Cast<THandler>())
            {
                try
                {
                    invoke(single);
                }
                catch (Exception ex)
                {
                    ErrorLog(name, ex, message);
                }
            }
        }
    }
}
