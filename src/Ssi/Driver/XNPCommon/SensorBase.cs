/*
 * Serves as the shared base for instrument sensors: it connects through a network or serial radio
 * link, tracks the connection state, and turns link events into state changes and error reports. A
 * derived class assigns XnpConnection and Instrument, fills Interfaces and calls
 * InitXnpConnection, after which connection, server, error, traffic and trace events flow into the
 * handlers here. A link drop while connected is classified by the instrument's last battery
 * status, and a low-battery case starts a background wait that either hands control to
 * OnLinkReestablished or ends in a local disconnect. Commands are serialised through the
 * CommandBegin/CommandEnd pair, which shares a busy flag with Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.XnpProtocol;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Connection;
using Brimeto.Xnp.Wrapper;

namespace Brimeto.Ssi.Driver.XNPCommon
{
    internal abstract class SensorBase<TSallnicusInstrument, TCapabilityId>
        : DriverCommon.SensorBase
        where TSallnicusInstrument : SallnicusInstrument
    {
        /// <summary>
        /// Data type id in a trace header that marks the payload as a string; other ids are logged
        /// without their content.
        /// </summary>
        private const ushort StringTraceDataTypeId = 21;

        private readonly DriverBase _driver;

        private readonly ProgressCallback _cancelConnectCallback = new ProgressCallback();

        /// <summary>
        /// The names of the two most recent commands passed to CommandBegin, kept only to build the
        /// busy message when one command overlaps another.
        /// </summary>
        private string _currentCommand;
        private string _previousCommand;

        private readonly Logger _logger;

        /// <summary>
        /// Set after the link protocol has been logged once; the shown code never resets it, so the
        /// protocol is logged once per sensor instance.
        /// </summary>
        private bool _protocolLogged;
        /// <summary>
        /// Set from the LOGTRAFFIC diagnostic setting on each Connect; while false, no traffic is
        /// logged even if the logger is enabled.
        /// </summary>
        private bool _logTraffic;

        /// <summary>
        /// One-shot timer started after a disconnect; every connection event stops and drops it
        /// before handling the new state.
        /// </summary>
        private System.Threading.Timer _restartCommunicationTimer;

        /// <summary>
        /// Filled by derived classes; interface lookup and listing both read this list, and Dispose
        /// empties it.
        /// </summary>
        protected readonly List<ISsiInterface> Interfaces = new List<ISsiInterface>();

        protected SensorBase(DriverBase driver)
        {
            _driver = driver;
            _logger = new Logger(driver.LicenseName);
            _protocolLogged = false;
            _logTraffic = true;
            EnableUDP = false;
        }

        ~SensorBase()
        {
            Dispose();
        }

        protected abstract bool OnLinkReestablished();
        
        /// <summary>
        /// XnpConnection must be assigned before this is called. Calling it twice subscribes every
        /// handler twice, so each event would be handled twice.
        /// </summary>
        protected void InitXnpConnection()
        {
            XnpConnection.ConnectionEvent += XnpConnectionOnConnectionEvent;
            XnpConnection.ServerEvent += XnpConnectionOnServerEvent;
            XnpConnection.SensorError += XnpConnectionOnSensorError;
            XnpConnection.TrafficEvent += XnpConnectionOnTrafficEvent;
            XnpConnection.TraceEvent += XnpConnectionOnTraceEvent;
            XnpConnection.IsTraceActiveEvent += XnpConnectionOnIsTraceActiveEvent;
        }

        /// <summary>
        /// Lets the connection skip building trace events whenever logging is off.
        /// </summary>
        private bool XnpConnectionOnIsTraceActiveEvent(uint traceMask, ushort channel)
        {
            return Logger.Enabled();
        }

        /// <summary>
        /// The whole buffer is parsed as a trace event, and only a string-typed payload is parsed a
        /// second time to get its text. The log line is "mask| channel| text".
        /// </summary>
        private void XnpConnectionOnTraceEvent(uint traceMask, ushort channel, int traceEventLength, byte[] traceEventBuffer)
        {
            Core.Supervisor.Trace_Event traceEvent = new Core.Supervisor.Trace_Event();
            traceEvent.ParseBinaryStream(new BinaryReader(new MemoryStream(traceEventBuffer)), 1);
            if (traceEvent.TraceHeader.DataTypeId == StringTraceDataTypeId)
            {
                Types.TStringA traceString = new Types.TStringA();
                if (traceEvent.TraceHeader.DataTypeId == StringTraceDataTypeId)
                {
                    traceString.ParseBinaryStream(new BinaryReader(new MemoryStream(traceEvent.TraceData.Data)), 1);
                }
                Logger.Debug("SX10 Trace", "{0}| {1}| {2}", traceMask, channel, traceString);
            }
            else
            {
                Logger.Debug("SX10 Trace", "{0}| {1}| Non-string data.", traceMask, channel);
            }
        }

        /// <summary>
        /// Buffers longer than 512 bytes are cut: for example, a 1000-byte buffer logs its first
        /// 512 bytes under the tag "XNP(T)", while a 300-byte buffer logs all 300 bytes under
        /// "XNP".
        /// </summary>
        private void XnpConnectionOnTrafficEvent(int bufferLength, byte[] xnpBuffer)
        {
            if (Logger.Enabled() && _logTraffic)
            {
                int bytesLogged;
                // The link protocol is logged once, before the first traffic record.
                if (!_protocolLogged)
                {
                    string protocol = XnpConnection.GetLinkProtocol();
                    Logger.Info("SX10 LOG", "XNP protocol [{0}]", protocol);
                    _protocolLogged = true;
                }
                bytesLogged = bufferLength > 512 ? 512 : bufferLength;
                // The last argument is true when the second byte of the buffer is 1 or 4.
                Logger.Traffic(bufferLength > 512 ? "XNP(T)" : "XNP", xnpBuffer, bytesLogged, xnpBuffer[1] == (byte)1 || xnpBuffer[1] == (byte)4);
            }
         }

        private void XnpConnectionOnSensorError(SsiException ssiException)
        {
            OnErrorOccurred(new SensorErrorEventArgs(this, ssiException));
        }

        /// <summary>
        /// Only CapabilitiesChanged is acted on. Errors are raised as sensor error events and are
        /// not thrown, because this runs on the connection's event path.
        /// </summary>
        private void XnpConnectionOnServerEvent(object sender, Core.Supervisor.Server_Event serverEvent)
        {
            if (serverEvent.Reason == Core.Supervisor.ServerEventReason.CapabilitiesChanged)
            {
                try
                {
                    // With no battery status recorded, GetConnectionStateFromBatteryStatus returns
                    // the current state. Any recorded status yields LowBattery, Disconnected or
                    // Disconnecting, so the reload runs only while connected and with no battery
                    // status recorded.
                    if (GetConnectionStateFromBatteryStatus() != ConnectionState.Connected)
                    {
                        return;
                    }

                    // The capabilities are reloaded before the check, so the broken list reflects
                    // the change that raised the event.
                    XnpConnection.LoadCapabilitiesEx();

                    CheckCapabilities();
                }
                catch (SsiException ssiEx)
                {
                    OnErrorOccurred(new SensorErrorEventArgs(this, ssiEx));
                }
                catch (Exception ex)
                {
                    OnErrorOccurred(new SensorErrorEventArgs(this, new SsiException("Error while reacting on Changing Capabilities.", 0, ex)));
                }
            }
            
        }

        /// <summary>
        /// The reaction depends on the current state. From Connected, a disconnect event moves to
        /// Disconnected and a link-down event moves to the battery-derived state (Disconnected after
        /// a local disconnect). From LowBattery, the link coming back or going away is passed
        /// straight through. Events that arrive in any other state only stop the restart timer.
        /// </summary>
        private void XnpConnectionOnConnectionEvent(object sender, XnpConnectionInfo info)
        {
            Logger.Info("SX10 LOG", "XnpConnectionOnConnectionEvent {0}:{1}", info.ConnectionState, info.Message);
            // Any pending post-disconnect timer is cancelled so that it cannot later overwrite the
            // state this event sets.
            _restartCommunicationTimer?.Change(-1, -1);
            _restartCommunicationTimer = null;
            ConnectionState lastState = ConnectionState;
            switch (lastState)
            {
                case ConnectionState.Connected:
                    switch (info.ConnectionState)
                    {
                        case XnpConnectionState.Disconnected:
                            ConnectionState = ConnectionState.Disconnected;
                            break;
                        case XnpConnectionState.LinkDown:
                            ConnectionState stateByBattery = GetConnectionStateFromBatteryStatus();
                            if (stateByBattery == ConnectionState.LowBattery)
                            {
                                ConnectionState = stateByBattery;
                                // Recovery runs on a pool thread so that the connection's event
                                // callback returns at once.
                                System.Threading.Tasks.Task.Run(() => WaitForReconnection());
                            }
                            else if (stateByBattery == ConnectionState.Disconnected)
                            {
                                // The instrument is off: as after a failed wait for the link, the
                                // link is closed, so that the next Connect starts afresh. This runs
                                // on a pool thread too, and without a Disconnecting step: the link
                                // is gone, so nothing may be sent over it.
                                System.Threading.Tasks.Task.Run(CloseLostLink);
                            }
                            break;
                    }
                    break;
                case ConnectionState.LowBattery:
                    switch (info.ConnectionState)
                    {
                        case XnpConnectionState.Disconnected:
                            ConnectionState = ConnectionState.Disconnected;
                            break;
                        case XnpConnectionState.Connected:
                            ConnectionState = ConnectionState.Connected;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The battery flags decide how a link loss is classified. Disconnecting wins over
        /// everything, a Critical flag means LowBattery, and a power-off or heat-critical flag
        /// means Disconnected. Any other status also yields LowBattery. With no status recorded,
        /// the current state is returned unchanged.
        /// </summary>
        private ConnectionState GetConnectionStateFromBatteryStatus()
        {
            if (Instrument.LastBatteryStatus == null)
            {
                return ConnectionState;
            }

            if (ConnectionState == ConnectionState.Disconnecting)
                return ConnectionState.Disconnecting;
            if ((Instrument.LastBatteryStatus.BatteryFlag & Core.Battery.Flag.Critical) == Core.Battery.Flag.Critical)
                return ConnectionState.LowBattery;
            if (((Instrument.LastBatteryStatus.BatteryFlag & Core.Battery.Flag.SoftwarePowerOff) == Core.Battery.Flag.SoftwarePowerOff)
                || (Instrument.LastBatteryStatus.BatteryFlag & Core.Battery.Flag.SystemHeatCritical) == Core.Battery.Flag.SystemHeatCritical
                || (Instrument.LastBatteryStatus.BatteryFlag & Core.Battery.Flag.ButtonPowerOff) == Core.Battery.Flag.ButtonPowerOff
                || (Instrument.LastBatteryStatus.BatteryFlag & Core.Battery.Flag.SoftwarePowerOff) == Core.Battery.Flag.SoftwarePowerOff)
                return ConnectionState.Disconnected;
            return ConnectionState.LowBattery;
        }

        /// <summary>
        /// The state is polled once a second for at most 300 seconds. Back to Connected with a true
        /// OnLinkReestablished returns and keeps the link. If the state falls back to LowBattery,
        /// polling goes on. Any other outcome, a timeout or Disconnected ends the loop in a local
        /// disconnect.
        /// </summary>
        private void WaitForReconnection()
        {
            ManualResetEvent ev = new ManualResetEvent(false);
            for (int i = 0; i < 300; ++i)
            {
                ev.WaitOne(1000);
                switch (ConnectionState)
                {
                    case ConnectionState.Connected:
                        if (OnLinkReestablished())
                        {
                            return;
                        }
                        if (ConnectionState == ConnectionState.LowBattery) // Oh no, battery low is back
                        {
                            continue;
                        }
                        // Setting the counter past 300 ends the for loop after this switch, which
                        // leads to the disconnect below.
                        i = 301; // Exit condition
                        break;
                    case ConnectionState.Disconnected:
                        i = 301; // Exit condition
                        break;
                }
            }
            CloseLostLink();
        }

        /// <summary>
        /// Closes a lost link locally. The state becomes Disconnected even when closing throws.
        /// </summary>
        private void CloseLostLink()
        {
            try
            {
                DoDisconnect(DisconnectMode.Local);
            }
            finally
            {
                ConnectionState = ConnectionState.Disconnected;
            }
        }

        /// <summary>
        /// The instrument's current root causes are added so that the mapped exception carries them
        /// along with the request status and error info.
        /// </summary>
        public void FireSensorError(ErrorEvent errorEvent)
        {
            SsiException exception = _driver.MapToException(errorEvent.EventFiHeader.RequestStatus,
                                                            errorEvent.ErrorInfo,
                                                            Instrument.GetRootCause());
            FireSensorError(exception);
        }

        public void FireSensorError(SsiException exception)
        {
            SensorErrorEventArgs e = new SensorErrorEventArgs(this, exception);
            OnErrorOccurred(e);
        }

        /// <summary>
        /// Throws NotConnectedException before touching the command names. Every successful call
        /// must be paired with CommandEnd, or all later commands and Disconnect fail with
        /// SensorBusyException.
        /// </summary>
        public void CommandBegin(string command)
        {
            CheckConnected();
            // The previous name is kept so that the busy message can name the command still
            // running. For example, "Measure" arriving while "Search" is busy gives "Executing
            // operation 'Measure' failed because 'Search' is executing."
            lock (this)
            {
                _previousCommand = _currentCommand;
                _currentCommand = command;
                try
                {
                    CommandBegin();
                }
                catch
                {
                    _currentCommand = _previousCommand;
                    throw;
                }
            }
        }

        private void CommandBegin()
        {
            // The check and the set of IsBusy happen under one lock, so two threads cannot both
            // pass the busy test.
            lock (this)
            {
                if (IsBusy)
                {
                    if (!string.IsNullOrEmpty(_currentCommand) && !string.IsNullOrEmpty(_previousCommand))
                    {
                        throw new SensorBusyException(string.Format("Executing operation '{0}' failed because '{1}' is executing.", _currentCommand, _previousCommand));
                    }
                    // The generic busy exception is used when either command name is null or
                    // empty.
                    throw new SensorBusyException();
                }
                IsBusy = true;
            }
        }

        public void CheckConnected()
        {
            if (ConnectionState != ConnectionState.Connected)
            {
                throw new NotConnectedException();
            }
        }

        public void CommandEnd()
        {
            lock (this)
            {
                IsBusy = false;
            }
        }
        
        public bool EnableUDP { get; protected set; }
        public Connection XnpConnection { get; protected set; }
        private bool IsBusy { get; set; }
        public TSallnicusInstrument Instrument { get; protected set; }
        protected override Logger Logger
        {
            get
            {
                return _logger;
            }
        }

        #region Overrides of SensorBase

        public override IEnumerable<ConnectionType> ListSupportedConnectionTypes()
        {
            return _driver.ListAllConnectionTypes();
        }

        public override IEnumerable<DisconnectMode> ListSupportedDisconnectModes()
        {
            return _driver.ListAllDisconnectModes();
        }

        public override IEnumerable<ConnectionParameterType> ListSupportedConnectionParameterTypes(ConnectionType connectionType)
        {
            return _driver.ListAllConnectionParameterTypes(connectionType).ToArray();
        }

        /// <summary>
        /// Returns default values for each parameter type; Connect uses these whenever the settings
        /// lack a parameter. Radio defaults to channel 1 and network 1 within ranges 0 to 63 and 0
        /// to 255. Serial defaults to port 1. Any other type throws ArgumentException.
        /// </summary>
        public override IConnectionParameter CreateConnectionParameter(ConnectionParameterType connectionParameterType)
        {
            if (connectionParameterType == ConnectionParameterType.Ip)
            {
                IPEndPoint endpoint = XnpTcpLinkInfo.DefaultRemoteIPEndpoint;

                return new ConnectionParameterIPSettings { Host = endpoint.Address.ToString(), Port = endpoint.Port };
            }
            if (connectionParameterType == ConnectionParameterType.Serial)
            {
                return new ConnectionParameterSerialSettings { Port = 1 };
            }
            if (connectionParameterType == ConnectionParameterType.RadioCommon)
            {
                return new ConnectionParameterRadioCommonSettings { Channel = 1, NetworkId = 1, ChannelMaximum = 63, ChannelMinimum = 0, NetworkIdMaximum = 255, NetworkIdMinimum = 0 };
            }
            if (connectionParameterType == ConnectionParameterType.Pin)
            {
                return new ConnectionParameterPin();
            }
            if (connectionParameterType == ConnectionParameterType.Puk)
            {
                return new ConnectionParameterPuk();
            }
            if (connectionParameterType == ConnectionParameterType.WifiSettings)
            {
                return new ConnectionParameterWifiSettings();
            }
            if (connectionParameterType == ConnectionParameterType.HaLow)
            {
                return new ConnectionParameterHaLowSettings();
            }
            if (connectionParameterType == ConnectionParameterType.DiagnosticSettings)
            {
                return new ConnectionParameterDiagnosticSettings();
            }
            throw new ArgumentException("Unsupported connection parameter type", "connectionParameterType");
        }

        /// <summary>
        /// Connecting is allowed from Disconnected, or in any state once the connection reports a
        /// restart. The order is: reset cancellation, read the diagnostic options, build the link
        /// info for the connection type, then connect. Any failure leaves the state Disconnected
        /// and rethrows.
        /// </summary>
        public override void Connect(ConnectionSettings connectionSettings)
        {
            if (connectionSettings == null)
            {
                throw new ArgumentNullException("connectionSettings");
            }
            if (ConnectionState != ConnectionState.Disconnected && !XnpConnection.IsConnectionRestarted)
            {
                throw new AlreadyConnectedException("Can't connect because already connected!");
            }
            // Reset first, so that a cancel requested during an earlier attempt does not abort
            // this one.
            _cancelConnectCallback.Reset();
            ConnectionSettings = connectionSettings;

            ConnectionType connectionType = connectionSettings.ConnectionType;
            // A missing PIN or PUK parameter falls back to a freshly created default parameter.
            string pin = (connectionSettings.GetParameter<IConnectionParameterPin>() ?? (IConnectionParameterPin)CreateConnectionParameter(ConnectionParameterType.Pin)).Pin;
            string puk = (connectionSettings.GetParameter<IConnectionParameterPuk>() ?? (IConnectionParameterPuk)CreateConnectionParameter(ConnectionParameterType.Puk)).Puk;
            ConnectionParameterDiagnosticSettings diagSettings = connectionSettings.GetParameter<IConnectionParameterDiagnosticSettings>() as ConnectionParameterDiagnosticSettings;
            // Reset on every connect, so UDP stays off unless the diagnostic settings explicitly
            // contain UDP=enable.
            EnableUDP = false;
            _logTraffic = true;
            if (diagSettings != null)
            {
                // Only the exact value "Off" disables traffic logging; a missing key or any other
                // value turns it back on.
                if (diagSettings.Contains("LOGTRAFFIC") && diagSettings.Get<string>("LOGTRAFFIC") == "Off")
                {
                    _logTraffic = false;
                }
                else
                {
                    _logTraffic = true;
                }
                if (diagSettings.Contains("UDP") && diagSettings.Get<string>("UDP") == "enable")
                {
                    EnableUDP = true;
                }
            }

            LinkInfo linkinfo;
            switch (connectionType)
            {
                case ConnectionType.Wifi:
                case ConnectionType.Ethernet:
                case ConnectionType.HaLow:
                    {
                        IConnectionParameterIPSettings ipSettings = connectionSettings.GetParameter<IConnectionParameterIPSettings>() ?? (IConnectionParameterIPSettings)CreateConnectionParameter(ConnectionParameterType.Ip);

                        IPEndPoint localEndPoint = XnpTcpLinkInfo.DefaultLocalIPEndpoint;

                        // IPAddress.Parse accepts only literal addresses, so a host name in the
                        // settings makes it throw a FormatException, which the switch passes to
                        // the caller before the state changes.
                        IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Parse(ipSettings.Host), ipSettings.Port);

                        linkinfo = new LinkInfo(new XnpTcpLinkInfo(localEndPoint, remoteEndPoint) { TimeoutOffset = 2 }, pin, puk);
                        
                        break;
                    }
                case ConnectionType.Radio:
                    {
                        IConnectionParameterSerialSettings serialSettings = connectionSettings.GetParameter<IConnectionParameterSerialSettings>() ?? (IConnectionParameterSerialSettings)CreateConnectionParameter(ConnectionParameterType.Serial);
                        IConnectionParameterRadioCommonSettings radioSettings = connectionSettings.GetParameter<IConnectionParameterRadioCommonSettings>() ?? (IConnectionParameterRadioCommonSettings)CreateConnectionParameter(ConnectionParameterType.RadioCommon);
                        XnpCirronetLinkInfo.CarrierDetect carrierDetect = XnpCirronetLinkInfo.CarrierDetect.DCD;
                        // Carrier detect uses RING instead of DCD when this platform check returns
                        // true.
                        if (BrimetoRt71GApi.IsRunningOnYuma2())
                        {
                            carrierDetect = XnpCirronetLinkInfo.CarrierDetect.RING;
                        }
                        
                       // A positive port number becomes a device path, so port 3 gives \\.\COM3. A
                       // port of 0 or less uses DeviceName instead. Convert.ToSByte and
                       // Convert.ToByte throw OverflowException when the channel or network id
                       // does not fit.
                       linkinfo = new LinkInfo(new XnpCirronetLinkInfo(serialSettings.Port > 0 ? $@"\\.\COM{serialSettings.Port}" : serialSettings.DeviceName, Convert.ToSByte(radioSettings.Channel),
                                                         Convert.ToByte(radioSettings.NetworkId), carrierDetect), pin, puk);
                        
                        break;
                    }
                default:
                    throw new ArgumentException("Unknown or unsupported connection type!", "connectionSettings");
            }

            try
            {
                // A cancel requested between the reset and this point aborts before the state
                // moves to Connecting.
                _cancelConnectCallback.ThrowIfCanceled();
                ConnectionState = ConnectionState.Connecting;
                _logger.Info("SX10 LOG", "Connection type {0}", linkinfo.XnpLinkInfo.Description);
                DoConnect(linkinfo, _cancelConnectCallback);
                // A cancel that arrives while DoConnect runs still lets it finish. The link is
                // then closed locally and the cancellation is thrown, which the catch turns into
                // Disconnected.
                if (_cancelConnectCallback.IsCancelationRequested)
                {
                    DoDisconnect(DisconnectMode.Local);
                    _cancelConnectCallback.ThrowIfCanceled();
                }
                ConnectionState = ConnectionState.Connected;


            }
            catch
            {
                ConnectionState = ConnectionState.Disconnected;
                throw;
            }

        }

        /// <summary>
        /// Returns the first registered interface of type T, or the default value (null for
        /// reference types) when none is registered; unlike GetInterface, it skips the connection
        /// check.
        /// </summary>
        public T GetInterfaceInternal<T>() where T : ISsiInterface
        {
            return Interfaces.OfType<T>().FirstOrDefault();
        }

        public override T GetInterface<T>()
        {
            CheckConnected();
            return GetInterfaceInternal<T>();
        }

        public override IEnumerable<InterfaceType> ListSupportedInterfaceTypes()
        {
            return Interfaces.Select(interf => interf.InterfaceType);
        }

        public override IEnumerable<InterfaceType> ListLicensedInterfaceTypes()
        {
            foreach (ISsiInterface interf in Interfaces)
            {
                yield return interf.InterfaceType;
            }
        }

        /// <summary>
        /// Only has an effect while Connecting; Connect polls the request before and after
        /// DoConnect.
        /// </summary>
        public override void CancelConnect()
        {
            if (ConnectionState != ConnectionState.Connecting)
            {
                return;
            }
            _cancelConnectCallback.RequestCancelation();
        }

        /// <summary>
        /// Requires an idle sensor in the Connected or LowBattery state and a supported mode.
        /// Shutdown leaves the state at LowBattery, and every other mode leaves it at Disconnected.
        /// If the disconnect throws, the state is restored to Connected.
        /// </summary>
        public override void Disconnect(DisconnectMode disconnectMode)
        {
            if (IsBusy)
            {
                throw new SensorBusyException();
            }
            if (ConnectionState != ConnectionState.Connected && ConnectionState != ConnectionState.LowBattery)
            {
                throw new NotConnectedException();
            }
            if (!IsSupported(disconnectMode))
            {
                throw new NotSupportedModeException(string.Format("DisconnectMode: {0} not supported.", disconnectMode));
            }
            try
            {
                ConnectionState = ConnectionState.Disconnecting;
                DoDisconnect(disconnectMode);
                ConnectionState = disconnectMode == DisconnectMode.Shutdown ? 
                    ConnectionState.LowBattery :
                    ConnectionState.Disconnected;
                // After 15 seconds, the state is set back to Connected if the underlying
                // connection still reports being connected. The next connection event cancels this
                // timer.
                _restartCommunicationTimer = new System.Threading.Timer((state) =>
                    {
                        Console.WriteLine("Timer (15s) sending Connect state -> Connected");
                        if (XnpConnection.IsConnected) { ConnectionState = ConnectionState.Connected; }
                    }, 
                    null, 
                    15 * 1000,
                    -1);
            }
            catch
            {
                ConnectionState = ConnectionState.Connected;
                throw;
            }
        }

        public override void Disconnect()
        {
            Disconnect(DisconnectMode.Local);
        }

        /// <summary>
        /// After the link is up, broken capabilities are reported as an error event and do not
        /// throw. An exception from the check closes the link before it propagates, so a failed
        /// connect never leaves the link open.
        /// </summary>
        protected virtual void DoConnect(LinkInfo linkInfo, ProgressCallback callback)
        {
            XnpConnection.Connect(linkInfo, callback);
            try
            {
                CheckCapabilities();
            }
            catch (Exception)
            {
                XnpConnection.Disconnect();
                throw;
            }
        }

        protected virtual void DoDisconnect(DisconnectMode mode)
        {
            XnpConnection.Disconnect(mode);
        }

        #endregion

        #region Overrides of DisposableObject

        protected override void OnConnected()
        {
            base.OnConnected();

            Instrument.UpdatePower();
        }

        /// <summary>
        /// The battery status is cleared so that a later session does not classify link loss with a
        /// stale status.
        /// </summary>
        protected override void OnDisconnecting()
        {
            Instrument.LastBatteryStatus = null;
            base.OnDisconnecting();
        }

        /// <summary>
        /// Only the managed-dispose path does work. A connected sensor is disconnected locally
        /// first, then the instrument and connection are disposed, so both must have been assigned
        /// by the derived class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            if (ConnectionState == ConnectionState.Connected)
            {
                Disconnect();
            }
            Instrument.Dispose();
            XnpConnection.Dispose();
            Interfaces.Clear();
        }

        #endregion

        /// <summary>
        /// Broken capabilities do not throw; they are joined one per line, followed by "RootCauses:
        /// a, b" when any exist, and raised as a single error event.
        /// </summary>
        private void CheckCapabilities()
        {
            CapabilityV2[] missing = Instrument.GetBrokenCapabilities();
            if (!missing.Any())
            {
                return;
            }
            string[] capIds = missing.Select(c => GetBrokenCapabilitySummary(c)).ToArray();
            List<string> rootCauses = this.Instrument.GetRootCause();
            string caps = string.Join(Environment.NewLine, capIds);
            if (rootCauses.Count > 0)
            {
                caps += Environment.NewLine;
                caps += "RootCauses: ";
                caps += string.Join(", ", rootCauses?.ToArray());
            }

            OnErrorOccurred(new SensorErrorEventArgs(this,
                new SsiException("Instrument Errors:" + Environment.NewLine + caps, 0)));
        }

        /// <summary>
        /// Builds text like "Name [Id]", adds any calibration status that is not Ok, and then adds
        /// only those dependencies that are themselves broken, joined with "; ".
        /// </summary>
        private string GetBrokenCapabilitySummary(CapabilityV2 cap)
        {
            string result = String.Empty;
            result += $"{GetCapabilityIdText((ushort)cap.Id)} [{cap.Id}]";
            if (cap.UserCalibrated != CapabilityStatus.Ok) result += $" (UserCalibration: {cap.UserCalibrated})";
            if (cap.FactoryCalibrated != CapabilityStatus.Ok) result += $" (FactoryCalibration: {cap.FactoryCalibrated})";
            if (!cap.Dependencies.Any()) return result;
            CapabilityV2[] missing = Instrument.GetBrokenCapabilities();
            string[] caps = cap.Dependencies
                .Where(d => missing.Any(c => c.Id == d.Value))
                .Select(id => GetCapabilityIdText((ushort)id)).ToArray();
            if (caps.Any()) result += $" Dependencies: {string.Join("; ", caps)}";
            return result;
        }

        /// <summary>
        /// A numeric string parses even when it is not a named member of TCapabilityId, in which
        /// case the result is the number as text. "Unknown" is returned only when parsing throws.
        /// </summary>
        private static string GetCapabilityIdText(int id)
        {
            try
            {
                return Enum.Parse(typeof(TCapabilityId), id.ToString(CultureInfo.InvariantCulture), false).ToString();
            }
            catch
            {
                return "Unknown";
            }

        }

        /// <summary>
        /// Calls the function at most the given number of times, stopping at the first true result;
        /// tries of 0 or less call it never. An exception counts as a failed try while Connected
        /// and ends the retries in any other state. Nothing is rethrown and no result is returned.
        /// </summary>
        public void RetryRecover(int tries, Func<bool> functionToRetry)
        {
            while (tries-- > 0)
            {
                try
                {
                    if (functionToRetry()) break;
                }
                catch (Exception)
                {
                    // Give up once the connection is lost.
                    if (ConnectionState != ConnectionState.Connected)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The message is prefixed onto the existing error string before the driver maps it. For
        /// example, message "Init" with error string "Timeout" gives "Init(Timeout) ". A null error
        /// is replaced by a new one first. A non-null error object is modified in place.
        /// </summary>
        public SsiException MapToException(RequestStatus status, GenericError genericError, string message, List<string> rootCauses)
        {
            if (genericError == null) genericError = new GenericError();
            genericError.ErrorString = (Types.TStringA)string.Format("{0}({1}) ", message, genericError.ErrorString);
            return _driver.MapToException(status, genericError, rootCauses);
        }

        public SsiException MapToException(RequestStatus status, GenericError genericError, List<string> rootCauses)
        {
            return MapToException(status, genericError, "", rootCauses);
        }

    }
}
