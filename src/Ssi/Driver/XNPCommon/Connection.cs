/*
 * Manages one instrument link through two XNP clients: a user client that carries the session and
 * supervisor requests, and a secondary UDP client that is opened only by ConnectUDP. Connect
 * either switches both clients to a new link after a restart or performs the full handshake; the
 * full handshake then loads instrument time, identity, capabilities and service date and
 * subscribes to supervisor events. Most methods depend on that order, because IsSimulator and
 * Supports read the capability arrays that LoadCapabilitiesEx fills. Client callbacks and
 * supervisor events are forwarded to this class's public events, most of them on thread-pool
 * tasks. Failed request results become exceptions through the driver's MapToException, which is
 * passed the current RootCauses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

using Brimeto.Core.CommonTypes;
using Brimeto.Core.CoreCommon;
using Brimeto.Types;
using Brimeto.Core.Supervisor;
using Brimeto.Core.XnpProtocol;
using Brimeto.Ssi.Connection;
using static Brimeto.Ssi.Driver.SXSeries.Helper;
using Brimeto.Types.Devices;
using Brimeto.Core.SupervisorManagement;
using Brimeto.Core.Battery;
using Brimeto.Core.WirelessNetworking;
using Brimeto.Xnp.XnpClient.HelpClasses;
using Brimeto.Xnp.Common.HelpClasses;
using Brimeto.Core.BusinessLogic;
using Brimeto.Xnp.Wrapper;
using Brimeto.Xnp.XnpClient.Interop;

namespace Brimeto.Ssi.Driver.XNPCommon
{
	/// <summary>
	/// Creates both client handlers in its constructor and disposes both in Dispose, so Dispose
	/// comes last in an instance's call order.
	/// </summary>
	internal class Connection : IDisposable
	{
		#region Members


		/// <summary>
		/// Raised synchronously on the thread that reported the change, and only for events from
		/// the user client.
		/// </summary>
		public event XnpConnectionEventHandler ConnectionEvent;

		/// <summary>
		/// Raised on a thread-pool task, so handlers do not block the supervisor handler that
		/// reported the event.
		/// </summary>
		public event XnpServerEventHandler ServerEvent;

		/// <summary>
		/// Raised through Task.Run, so traffic from both clients reaches handlers asynchronously
		/// and in no guaranteed order.
		/// </summary>
		public event XnpTrafficCallback TrafficEvent;

		public event XnpClientApi.XnpClientTraceEventCallback TraceEvent;

		/// <summary>
		/// Unlike the other events, this one is invoked synchronously, because its return value
		/// goes back to the client that asked.
		/// </summary>
		public event XnpClientApi.XnpClientIsTraceActiveCallback IsTraceActiveEvent;

		/// <summary>
		/// Registered on both clients in the constructor, so traffic from the user link and the UDP
		/// link arrives through this single method.
		/// </summary>
		private void TrafficCallback(int length, byte[] data)
		{
			if (TrafficEvent != null)
				Task.Run(() => TrafficEvent(length, data));
		}

		private void TraceCallback(uint traceMask, ushort channel, int traceEventLength, byte[] traceEventBuffer)
		{
			if (TraceEvent != null)
				Task.Run(() => TraceEvent(traceMask, channel, traceEventLength, traceEventBuffer));
		}

		private bool IsTraceActiveCallback(uint traceMask, ushort channel)
		{
			// Returns false when either the predicate or TraceEvent has no subscriber, so tracing
			// counts as active only when someone both decides on it and receives it.
			return (IsTraceActiveEvent != null) && (TraceEvent != null) && IsTraceActiveEvent(traceMask, channel);
		}

		/// <summary>
		/// 300 seconds, that is, five minutes. It is passed when the user client is created and
		/// when JoinSession joins an existing session.
		/// </summary>
		internal const int DefaultSessionTimeoutSeconds = 300;

		private readonly XnpClientHandlerUser _xnpClientUser;

		private readonly XnpClientHandler _xnpClientUDP;

		private readonly string _driverName;

		private readonly DriverBase _driver;

		private readonly Assembly _assembly;

		/// <summary>
		/// Reset and then waited on by each SendRequestAndWaitForEvent call, and set by the FI
		/// handler that call installs; there is one per instance.
		/// </summary>
		public readonly ManualResetEvent EventResetEvent = new ManualResetEvent(false); // used to synchronize event callbacks with sync command library calls

		/// <summary>
		/// Created only for simulated instruments, where battery status is polled; it stays null
		/// otherwise.
		/// </summary>
		private Timer _batteryTimer;

		/// <summary>
		/// Set only after ConnectUDP succeeds and cleared in Disconnect. It decides whether a
		/// restarted Connect also switches the UDP client and whether Dispose disconnects it.
		/// </summary>
		private bool _UDPVideo;

		/// <summary>
		/// Reset to false by Connect. While it is true, IsConnected reports false even if the user
		/// client itself is connected.
		/// </summary>
		private bool _sessionRejected;

		/// <summary>
		/// Stored by Connect. PinPukCallback blanks its Pin and Puk after first use, and ConnectUDP
		/// reuses its TCP address and credentials.
		/// </summary>
		private LinkInfo _linkInfo;

		#endregion        // Members

		/// <summary>
		/// Both clients share this instance's connection, traffic and trace callbacks. Only the
		/// user client is given the session timeout.
		/// </summary>
		public Connection(Assembly assembly, DriverBase driver)
		{
			_assembly = assembly;
			_driver = driver;
			_driverName = driver.Name();
			// For example, a driver named "SX" yields the client names "SX SSI driver" and "SX SSI
			// driver (UDP)".
			_xnpClientUser = new XnpClientHandlerUser(String.Format("{0} SSI driver", _driverName), DefaultSessionTimeoutSeconds);
			_xnpClientUDP = new XnpClientHandler(String.Format("{0} SSI driver (UDP)", _driverName));

			_xnpClientUser.ConnectionEvent += XnpClientConnectionEvent;
			_xnpClientUDP.ConnectionEvent += XnpClientConnectionEvent;

			_xnpClientUser.SetTrafficCallback(TrafficCallback);
			_xnpClientUser.SetIsTraceActiveCallback(IsTraceActiveCallback);
			_xnpClientUser.SetTraceEventCallback(TraceCallback);

			_xnpClientUDP.SetTrafficCallback(TrafficCallback);
			_xnpClientUDP.SetIsTraceActiveCallback(IsTraceActiveCallback);
			_xnpClientUDP.SetTraceEventCallback(TraceCallback);

			// Starts false, so the first Connect performs the full handshake instead of switching
			// links.
			IsConnectionRestarted = false;
		}

		public string GetLinkProtocol()
		{
			ProtocolVersion protocolVersion = _xnpClientUser.GetLinkProtocol();
			// Joins the tag and the number with no separator; a tag "V" with the number 3 gives
			// "V3".
			return String.Format("{0}{1}", protocolVersion.VersionTypeTag, protocolVersion.VersionNumberId);
		}

		#region Connection info
		/// <summary>
		/// The instrument's data and build firmware version.
		/// </summary>
		public string SensorDataFirmware { get; private set; }

		/// <summary>
		/// The instrument's model.
		/// </summary>
		public string SensorDataModel { get; private set; }

		/// <summary>
		/// The instrument's unique name.
		/// </summary>
		public string SensorDataName { get; private set; }

		/// <summary>
		/// The instrument's serial number.
		/// </summary>
		public string SensorDataSerial { get; private set; }

		/// <summary>
		/// System time offset.
		/// </summary>
		public TimeSpan SensorSystemTimeOffset { get; private set; }

		/// <summary>
		/// Sensor service date.
		/// </summary>
		public TSyncTime SensorServiceDate { get; private set; }

		/// <summary>
		/// Actual capabilities
		/// </summary>
		public CapabilityV2[] ActualCapabilities { get; private set; }

		/// <summary>
		/// Valid capabilities
		/// </summary>
		public CapabilityV2[] ValidCapabilities { get; private set; }


		/// <summary>
		/// Functional capabilities
		/// </summary>
		public CapabilityV2[] FunctionalCapabilities { get; private set; }

		/// <summary>
		/// Set to true if link csn be shifted between links while remaining connected
		/// </summary>
		public bool UsesCirronet { get; private set; }

		/// <summary>
		/// List of IDs of broken capabilities (Valid capabilities with status NotOk).
		/// </summary>
		public CapabilityV2[] BrokenCapabilities { get; private set; }

		/// <summary>
		/// List of root causes for broken capabilities in string format, in order that they were last fetched.
		/// </summary>
		public List<string> RootCauses { get; set; }
		#endregion

		/// <summary>
		/// Only the user client's state counts here; whether the UDP client is connected has no
		/// effect on the result.
		/// </summary>
		public bool IsConnected { get { return _xnpClientUser.IsConnected && !_sessionRejected; } }

		public bool IsConnectionRestarted { get; private set; }

		/// <summary>
		/// Shared by both clients. Sender identity decides routing: user-client events are
		/// forwarded and UDP-client events are dropped.
		/// </summary>
		private void XnpClientConnectionEvent(object sender, XnpConnectionInfo info)
		{
			if (sender == _xnpClientUser && ConnectionEvent != null)
			{
				ConnectionEvent(this, info);
			}
			else if (sender == _xnpClientUDP)
			{
				// UDP linkdowns are ignored for now.
			}
		}

		public DeviceInfo[] GetDevices()
		{
			GetDeviceInfo_Response response;
			// A failed request throws the mapped exception, so a returned array always comes from
			// a successful response.
			IRequestInfo requestInfo = _xnpClientUser.SupervisorHandler.GetDeviceInfo(out response);
			if (!requestInfo.IsOk)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, RootCauses);
			}
			return response.Devices;
		}

		public void Connect(LinkInfo linkInfo, ProgressCallback callback)
		{
			_sessionRejected = false;
			// Derived from the runtime type of the link description, so it is recomputed on every
			// Connect.
			UsesCirronet = linkInfo.XnpLinkInfo is XnpCirronetLinkInfo;
			_linkInfo = linkInfo;
			try
			{
				string pin, puk;
				IRequestInfo requestInfo;

				// After Disconnect(DisconnectMode.Restart) the session is kept. Both clients are
				// moved to the new link without authenticating again or reloading instrument data,
				// and the UDP client is moved only if ConnectUDP had succeeded.
				if (IsConnectionRestarted)
				{
					XnpClientResult xnpClientResult;

					xnpClientResult = _xnpClientUser.SwitchLinkTo(linkInfo.XnpLinkInfo);
					if (xnpClientResult != XnpClientResult.XNP_CLIENT_SUCCESS)
					{
						throw _driver.MapToException(xnpClientResult);
					}

					if (_UDPVideo)
					{
						xnpClientResult = _xnpClientUDP.SwitchLinkTo(linkInfo.XnpLinkInfo);
						if (xnpClientResult != XnpClientResult.XNP_CLIENT_SUCCESS)
						{
							throw _driver.MapToException(xnpClientResult);
						}
					}
				}
				else
				{
					// Both this library's assembly and the driver's assembly are registered with
					// the user client before the connect attempt.
					_xnpClientUser.LoadAssembly(typeof(Connection).GetTypeInfo().Assembly);
					_xnpClientUser.LoadAssembly(_assembly);
					callback.ThrowIfCanceled();
					// The connect attempt is cancellable only while this delegate is registered; a
					// cancel during that window calls CancelConnect on the user client.
					callback.AddCancelDelegate(CancelXnpImConnection);
					// Copied before connecting, because PinPukCallback may blank _linkInfo.Pin and
					// Puk during the handshake. The copies decide which "tried" flags
					// ThrowInstrumentPinPukLocked reports.
					pin = linkInfo.Pin;
					puk = linkInfo.Puk;
					requestInfo = _xnpClientUser.Connect(linkInfo.XnpLinkInfo,
						(level, seed) => AccessLevelHelper.GetKey(level, seed), PinPukCallback);
					callback.RemoveCancelDelegate(CancelXnpImConnection);

					if (!requestInfo.IsOk)
					{
						// A PIN/PUK lock is reported as an AuthorizationException that carries the
						// last status and retry count, instead of the generic mapped exception.
						if (requestInfo.ErrorInfo != null && requestInfo.ErrorInfo.ErrorCode == (byte)Brimeto.Core.Error.ProtocolErrorCode.InstrumentPinPukLocked)
						{
							ThrowInstrumentPinPukLocked(pin, puk);
						}

						throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, RootCauses);
					}

					try
					{
						callback.ThrowIfCanceled();

						// The order matters. Time is read first so its offset is measured right
						// after the connect. Capabilities must be loaded before LoadServiceInfos
						// and SetupPowerEvent, since both reach IsSimulator, which reads
						// FunctionalCapabilities.
						LoadInstrumentTime();
						LoadInstrumentInfo();
						LoadCapabilitiesEx();
						LoadServiceInfos();
						callback.ThrowIfCanceled();
                        RegisterSupervisorEvents();
                        SetupPowerEvent();
                        callback.ThrowIfCanceled();
					}
					catch (Exception)
					{
						// A failure after the link is up closes the session before the exception
						// is rethrown.
						Disconnect();
						throw;
					}
				}
			}
			catch (Exception)
			{
				// Any failure, on either path, ends in a full Close disconnect, which also resets
				// IsConnectionRestarted.
				Disconnect();
				throw;
			}
		}

		/// <summary>
		/// Written by PinPukCallback during a connect and read by ThrowInstrumentPinPukLocked when
		/// that connect reports a lock.
		/// </summary>
		private PinPukStatus _lastPinPukStatus;

		private int _lastTriesLeft;

		/// <summary>
		/// Builds the flags from the last recorded status. For example, with PinLocked and a pin of
		/// "1234", the first PIN flag is true, the second PIN flag is true, and both PUK flags are
		/// false; with an empty pin, the second flag would be false.
		/// </summary>
		private void ThrowInstrumentPinPukLocked(string pin, string puk)
		{
			throw new AuthorizationException(
				"Access denied",
				0,
				_lastTriesLeft,
				_lastPinPukStatus == PinPukStatus.PinLocked,
				!String.IsNullOrEmpty(pin) && _lastPinPukStatus == PinPukStatus.PinLocked,
				_lastPinPukStatus == PinPukStatus.PukLocked,
				!String.IsNullOrEmpty(puk) && _lastPinPukStatus == PinPukStatus.PukLocked
				);
		}

		/// <summary>
		/// Looks up the instrument's current session id and then joins that session with the
		/// default five-minute timeout; either failure throws the mapped exception.
		/// </summary>
		private void JoinSession(IXnpClient xnpClient)
		{
			if (xnpClient == null)
			{
				throw new ArgumentNullException("xnpClient");
			}

			SessionInfo sessionInfo;
			IRequestInfo requestInfo = xnpClient.SupervisorHandler.GetSessionInfo(out sessionInfo);
			if (!requestInfo.IsOk)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, RootCauses);
			}

			requestInfo = xnpClient.JoinSession(sessionInfo.SessionId, DefaultSessionTimeoutSeconds);
			if (!requestInfo.IsOk)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, RootCauses);
			}
		}

		private void LoadServiceInfos()
		{
			// When the capability is not supported, no request is sent and SensorServiceDate keeps
			// its previous value.
			if (Supports(CapabilityId.MainMaintenanceServiceDate))
			{
				GetNextServiceDate_Request getNextServiceDateReq = new GetNextServiceDate_Request();
				GetNextServiceDate_Response getNextServiceDateRes;
				IRequestInfo requestInfo = SendRequestWithInfo(
						getNextServiceDateReq, _xnpClientUser.SupervisorHandler, out getNextServiceDateRes);
				if (requestInfo.IsOk == false)
				{
					throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo,
							"LoadServiceInfos failed;", RootCauses);
				}
				SensorServiceDate = getNextServiceDateRes.NextServiceDate;
			}
		}

		private void LoadInstrumentTime()
		{
			// request the system time
			GetSystemTime_Request getTimeRequest = new GetSystemTime_Request();
			IResponseData response;

			// The PC time is sampled before and after the request to bound the round trip. For
			// example, t1 = 10:00:00.000 and t2 = 10:00:00.200 give a 200 ms round trip, and half
			// of it, 100 ms, is passed along with the instrument's time.
			DateTime t1_UTC = DateTime.UtcNow;

			IRequestInfo requestInfo = SendRequestWithInfo(
					getTimeRequest, _xnpClientUser.SupervisorHandler, out response);
			if (requestInfo.IsOk == false)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo,
						"GetSystemTime failed;", RootCauses);
			}

			DateTime t2_UTC = DateTime.UtcNow;

			// If the response has another type, SensorSystemTimeOffset is left unchanged.
			if (response is GetSystemTime_Response systemTimeRes)
			{
				TimeSpan PCOffset = t2_UTC - t1_UTC;

				SyncTimeToUtcDateTime(systemTimeRes.SystemTime, TimeSpan.FromMilliseconds(PCOffset.TotalMilliseconds / 2), out DateTime instrumentTime);

				// Measured against t1, the time the request was sent. An instrument time of
				// 10:00:05.100 with t1 = 10:00:00.000 gives an offset of 5.1 seconds.
				SensorSystemTimeOffset = instrumentTime - t1_UTC;
			}
		}

		private void LoadInstrumentInfo()
		{
			// request instrument info. This includes the serial number, name, etc.
			GetInstrumentInfo_Request getInstrumentInfoRequest = new GetInstrumentInfo_Request();
			IResponseData response;

			IRequestInfo requestInfo = SendRequestWithInfo(
					getInstrumentInfoRequest, _xnpClientUser.SupervisorHandler, out response);
			if (requestInfo.IsOk == false)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo,
						"GetInstrumentInfo failed;", RootCauses);
			}

			if (response is GetInstrumentInfo_Response instrumentInfoRes)
			{
				// Get the 'friendly' instrument name and get its current version.
				SensorDataFirmware = instrumentInfoRes.FirmwareVersion;

				SensorDataModel = instrumentInfoRes.ModelName;
				SensorDataName = instrumentInfoRes.InstrumentName;
				// The model number is followed by the serial padded to five digits, so model 12
				// and serial 345 give "1200345".
				SensorDataSerial = String.Format("{0}{1:00000}",
					(int)instrumentInfoRes.ModelNumber, (int)instrumentInfoRes.SerialNumber);
			}
		}

		/// <summary>
		/// Sends three capability requests in order (V2, main Ex, functional Ex), then asks for
		/// root causes for each failing status of the operational summary. Any failed request
		/// throws, so properties already assigned keep their new values while later ones keep their
		/// old ones.
		/// </summary>
		internal void LoadCapabilitiesEx()
		{
			GetCapabilitiesV2_Request getCapabilitiesRequest = new GetCapabilitiesV2_Request();
			GetCapabilitiesV2_Response getCapabilitiesResponse;
			IRequestInfo requestInfo = SendRequestWithInfo(
				getCapabilitiesRequest, _xnpClientUser.SupervisorHandler, out getCapabilitiesResponse);

			if (!requestInfo.IsOk)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, "GetCapabilities failed;"
					, RootCauses);
			}

			ActualCapabilities = getCapabilitiesResponse.ActualCapabilities;
			//	Valid caps_Req
			GetCapabilitiesEx_Request getCapabilitiesExRequest2 =
				new GetCapabilitiesEx_Request(true, CapabilityType.Main, new TArray<TU16>());
			// The main-type Ex request is sent with true and an empty id array; its Caps become
			// ValidCapabilities.
			GetCapabilitiesEx_Response getCapabilitiesExResponse2;
			IRequestInfo requestInfo2 = SendRequestWithInfo(
				getCapabilitiesExRequest2, _xnpClientUser.SupervisorHandler, out getCapabilitiesExResponse2);

			if (!requestInfo2.IsOk)
			{
				throw _driver.MapToException(requestInfo2.Status, requestInfo2.ErrorInfo, "GetCapabilitiesEx failed;"
					, RootCauses);
			}

			ValidCapabilities = getCapabilitiesExResponse2.Caps;

			//	Functional caps_Req
			GetCapabilitiesEx_Request getCapabilitiesExRequest3 =
				new GetCapabilitiesEx_Request(true, CapabilityType.Functional, new TArray<TU16>());
			GetCapabilitiesEx_Response getCapabilitiesExResponse3;
			IRequestInfo requestInfo3 = SendRequestWithInfo(
				getCapabilitiesExRequest3, _xnpClientUser.SupervisorHandler, out getCapabilitiesExResponse3);

			if (!requestInfo3.IsOk)
			{
				throw _driver.MapToException(requestInfo3.Status, requestInfo3.ErrorInfo, "GetCapabilitiesEx failed;"
					, RootCauses);
			}

			FunctionalCapabilities = getCapabilitiesExResponse3.Caps;

			List<int> rootCauses = new List<int>();
			List<int> brokenMainCapabilities = new List<int>();

			// Only the operational-summary entry of the valid list is examined. Each of its three
			// statuses that is NotOk triggers a separate root-cause request, and all results merge
			// into the two lists.
			foreach (CapabilityV2 lServerCapability in getCapabilitiesExResponse2.Caps.Where(cap => (ushort)cap.Id == (ushort)CapabilityId.MainOperationalSummary))
			{
				if (lServerCapability.FactoryCalibrated == CapabilityStatus.NotOk)
				{
					GetRootCauses(CapabilityStatusType.FactoryCalibration, ref rootCauses, ref brokenMainCapabilities);
				}

				if (lServerCapability.Valid == CapabilityStatus.NotOk)
				{
					GetRootCauses(CapabilityStatusType.Valid, ref rootCauses, ref brokenMainCapabilities);
				}

				if (lServerCapability.UserCalibrated == CapabilityStatus.NotOk)
				{
					GetRootCauses(CapabilityStatusType.UserCalibration, ref rootCauses, ref brokenMainCapabilities);
				}
			}

			// Flattens every detected capability list from the V2 response and keeps only the
			// entries whose id the root-cause replies named as a broken main capability.
			CapabilityV2[] brokenFunctionalCapabilities =
				getCapabilitiesResponse.DetectedCapabilities.SelectMany(detectedCapabilityList => detectedCapabilityList.Capabilities
					.Where(capability => brokenMainCapabilities.Contains(capability.Id))).ToArray();

			// The MainWiFi entry is removed from the broken list even when it was reported.
			BrokenCapabilities = brokenFunctionalCapabilities.Where(cap => (ushort)cap.Id != (ushort)CapabilityId.MainWiFi).ToArray();
			// Formatted with the invariant culture, so a root cause of 17 is always "17", whatever
			// the PC's locale.
			RootCauses = rootCauses.Select(cause => cause.ToString(CultureInfo.InvariantCulture)).ToList();
		}

		/// <summary>
		/// Opens a second, UDP session to the same remote address as the TCP link, on port 6555, at
		/// the UDP user access level. It requires the current link to be TCP, otherwise the cast throws.
		/// </summary>
		public void ConnectUDP()
		{
			// Captured so that a lock reported by the UDP connect yields the same
			// AuthorizationException flags as the user connect.
			var pin = _linkInfo.Pin;
			var puk = _linkInfo.Puk;

			var localIp = XnpTcpLinkInfo.DefaultLocalIPEndpoint;
			// Uses the TCP link's remote address with the UDP default remote port, and the default
			// local TCP endpoint for the local side.
			var remoteIP = new System.Net.IPEndPoint(((XnpTcpLinkInfo)_linkInfo.XnpLinkInfo).RemoteEndpoint.Address, XnpUdpLinkInfo.DefaultRemotePortNumber);


			var linkInfo = new XnpUdpLinkInfo(localIp, remoteIP);

			var requestInfo = _xnpClientUDP.Connect(linkInfo, InstrumentAccessLevel.UdpUser, (level, seed) => AccessLevelHelper.GetKey(level, seed), PinPukCallback);
			if (!requestInfo.IsOk)
			{
				if (requestInfo.ErrorInfo != null && requestInfo.ErrorInfo.ErrorCode == (byte)Brimeto.Core.Error.ProtocolErrorCode.InstrumentPinPukLocked)
				{
					ThrowInstrumentPinPukLocked(pin, puk);
				}

				if (requestInfo.ErrorInfo != null && requestInfo.ErrorInfo.ErrorCode == (byte)23)
				{
					throw new Exception("UDP link should not require session handling.");
				}
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, RootCauses);
			}
			// Set only after a successful connect, so restart switching and Dispose do not touch a
			// UDP link that never opened.
			_UDPVideo = true;
		}

		/// <summary>
		/// Merges the reply into both lists without duplicates, skipping either list if it is null.
		/// For example, existing causes [4] and a reply of [4, 7] give [4, 7].
		/// </summary>
		private void GetRootCauses(CapabilityStatusType statusType, ref List<int> rootCauses, ref List<int> mainCapabilities)
		{
			CapabilityRootCause_Request capabilityRootCauseRequest =
				new CapabilityRootCause_Request(statusType);
			CapabilityRootCause_Response capabilityRootCauseResponse;
			IRequestInfo requestInfo = SendRequestWithInfo(
				capabilityRootCauseRequest, _xnpClientUser.SupervisorHandler, out capabilityRootCauseResponse);

			if (!requestInfo.IsOk)
			{
				throw _driver.MapToException(requestInfo.Status, requestInfo.ErrorInfo, "CapabilityRootCause failed;"
					, RootCauses);
			}

			foreach (TU16 rootCause in capabilityRootCauseResponse.RootCauses)
			{
				if ((rootCauses != null) && (!rootCauses.Contains(rootCause)))
				{
					rootCauses.Add(rootCause);
				}
			}

			foreach (TU16 mainCapability in capabilityRootCauseResponse.MainCapabilities)
			{
				if ((mainCapabilities != null) && (!mainCapabilities.Contains(mainCapability)))
				{
					mainCapabilities.Add(mainCapability);
				}
			}
		}

		private void CancelXnpImConnection()
		{
			// Used as the cancel delegate during Connect, so it runs on whatever thread performs
			// the cancellation.
			_xnpClientUser.CancelConnect();
		}

		public void Disconnect()
		{
			Disconnect(DisconnectMode.Close);
		}

		public void Disconnect(DisconnectMode mode)
		{
			// A restart keeps the session. It applies pending wireless changes at once, waits two
			// seconds, and returns without unregistering events or disconnecting, so the next
			// Connect takes the link-switch path.
			if (mode == DisconnectMode.Restart)
			{
				IsConnectionRestarted = true;
				ApplyWirelessChangesImmediate();
				Thread.Sleep(2000);
				return;
			}

			try
			{
				// Cleared first so that a later Connect performs the full handshake.
				IsConnectionRestarted = false;
				UnregisterSupervisorEvents();

				// Power teardown runs only after capabilities have been loaded, because
				// TearDownPowerEvent calls IsSimulator.
				if (ActualCapabilities != null)
				{
					TearDownPowerEvent();
				}

				// Only Shutdown mode sends the instrument to the shutdown state and then the off
				// state; Close leaves it running.
				if (mode == DisconnectMode.Shutdown)
				{
					ShutDownInstrument();
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				// The UDP client is disconnected before the user client. A failed UDP disconnect
				// throws here, so the user-client disconnect below is reached only when the UDP
				// disconnect succeeds.
				IRequestInfo result = _xnpClientUDP.Disconnect();
				if (!result.IsOk)
				{
					throw _driver.MapToException(result.Status, result.ErrorInfo, RootCauses);
				}
				_UDPVideo = false;

				result = _xnpClientUser.Disconnect();
				if (!result.IsOk)
				{
					throw _driver.MapToException(result.Status, result.ErrorInfo, RootCauses);
				}
			}
		}

		private void RegisterSupervisorEvents()
		{
			// Removing before adding keeps exactly one subscription each, even when Connect runs
			// more than once on the same handlers.
			_xnpClientUser.SupervisorHandler.ServerEvent -= SupervisorHandlerOnServerEvent;
			_xnpClientUser.SupervisorHandler.ServerEvent += SupervisorHandlerOnServerEvent;
			_xnpClientUser.SupervisorHandler.FiEvent -= SupervisorHandlerOnFiEvent;
			_xnpClientUser.SupervisorHandler.FiEvent += SupervisorHandlerOnFiEvent;
		}

		private void UnregisterSupervisorEvents()
		{
			_xnpClientUser.SupervisorHandler.ServerEvent -= SupervisorHandlerOnServerEvent;
			_xnpClientUser.SupervisorHandler.FiEvent -= SupervisorHandlerOnFiEvent;
		}

		private void SupervisorHandlerOnServerEvent(object sender, Server_Event serverEvent)
		{
			if (ServerEvent != null)
			{
				Task.Run(() => ServerEvent(sender, serverEvent));
			}
		}

		/// <summary>
		/// Only PowerChanged events are acted on here, and BatteryUpdated is raised on a
		/// thread-pool task. Other FI events are ignored.
		/// </summary>
		private void SupervisorHandlerOnFiEvent(object sender, FiHeader headFi, IEventData eventData)
		{
			if (eventData is PowerChanged_Event data)
			{
				Task.Run(() =>
				{
					if (BatteryUpdated != null)
					{
						BatteryUpdated(this, new BatteryStatusUpdateEventArgs(data.Status));
					}
				});
			}
		}

		public void RegisterClient(byte deviceId, uint deviceSerial,
			out IXnpDeviceHandler deviceHandler, bool useSecondaryClient)
		{
			// Selects the client by flag: true registers the device through the UDP client's
			// supervisor handler, false through the user client.
			if (useSecondaryClient)
			{
				RegisterClientUDP(deviceId, deviceSerial, out deviceHandler);
			}
			else
			{
				RegisterClient(deviceId, deviceSerial, out deviceHandler);
			}
		}

		public void RegisterClient(byte deviceId, uint deviceSerial,
			out IXnpDeviceHandler deviceHandler)
		{
			// Registers on the user client. On failure, the message names the serial and the
			// device type.
			IRequestInfo result = _xnpClientUser.AddDevice(deviceId, deviceSerial, out deviceHandler);
			if (result.IsOk == false)
			{
				throw _driver.MapToException(
					result.Status, result.ErrorInfo,
					String.Format("Failed to register instrument manager client {0} of type {1};"
						, deviceSerial, deviceId), RootCauses);
			}
		}

		public void RegisterClientUDP(byte deviceId, uint deviceSerial, out IXnpDeviceHandler deviceHandler)
		{
			// Registers through the UDP client's supervisor handler with 0 as its second argument,
			// so it requires ConnectUDP to have succeeded.
			var result = _xnpClientUDP.SupervisorHandler.RegisterClientToDevice(deviceId, 0, deviceSerial, out deviceHandler);

			if (!result.IsOk)
			{
				throw _driver.MapToException(result.Status, result.ErrorInfo, String.Format("Failed to register instrument manager client {0} of type {1};", deviceSerial, deviceId), RootCauses);
			}
		}

		public void RemoveDevice(byte deviceType, uint serialNumber)
		{
			IRequestInfo result = _xnpClientUser.RemoveDevice(deviceType, serialNumber);
			if (result.IsOk == false)
			{
				throw _driver.MapToException(
					result.Status, result.ErrorInfo,
					String.Format("Failed to unregister client {0};", serialNumber), RootCauses);
			}
		}

		/// <summary>
		/// Rejects a null handler before any request is sent, then unregisters it from the user
		/// client's supervisor.
		/// </summary>
		public void UnregisterClient(IXnpDeviceHandler deviceHandler)
		{
			if (deviceHandler == null)
			{
				throw new ArgumentNullException("deviceHandler", "Device handler must not be null.");

			}

			IRequestInfo result = _xnpClientUser.SupervisorHandler.UnregisterClientFromDevice(deviceHandler);
			if (result.IsOk == false)
			{
				throw _driver.MapToException(
					result.Status, result.ErrorInfo,
					String.Format("Failed to unregister client {0};"
						, deviceHandler.Name), RootCauses);
			}
		}

		/// <summary>
		/// Handling Pin and Puk from outside XNP.
		/// </summary>
		private String PinPukCallback(PinPukStatus pinPukStatus, byte triesRemaining)
		{
			// Records the status and retry count for ThrowInstrumentPinPukLocked, then supplies
			// each stored credential at most once. For example, a first PinLocked call with the
			// pin "1234" returns "1234" and blanks it; a second PinLocked call returns an empty
			// string.
			_lastTriesLeft = triesRemaining;
			_lastPinPukStatus = pinPukStatus;

			string savedPin = _linkInfo.Pin;
			string savedPuk = _linkInfo.Puk;
			if ((pinPukStatus == PinPukStatus.PinLocked) &&
				(!String.IsNullOrEmpty(_linkInfo.Pin)))
			{
				// Don't retry the Pin more than once
				_linkInfo.Pin = String.Empty;
				return savedPin;
			}

			if ((pinPukStatus == PinPukStatus.PukLocked) &&
				(!String.IsNullOrEmpty(_linkInfo.Puk)))
			{
				// Don't retry the Puk more than once
				_linkInfo.Puk = String.Empty;
				return savedPuk;
			}

			return String.Empty;
		}

		public void SetPin(string pin)
		{
			SetPin_Request setPinRequest = new SetPin_Request(pin);
			SetPin_Response setPinResponse;
			// Uses SendRequest, so a failure throws NotConnectedException when the link is down
			// and the mapped exception otherwise.
			SendRequest(setPinRequest, _xnpClientUser.SupervisorHandler, out setPinResponse);
		}

		public PinPukStatus GetPinPukStatus()
		{
			GetPinPukStatus_Request getPinPukRequest = new GetPinPukStatus_Request();
			GetPinPukStatus_Response getPinPukResponse;
			SendRequest(getPinPukRequest, _xnpClientUser.SupervisorHandler, out getPinPukResponse);

			// Reached only after a successful request, because SendRequest throws on failure.
			return getPinPukResponse.Status;
		}

		public void GetPinPuk(out string pin, out string puk)
		{
			GetPinPuk_Request getPinPukRequest = new GetPinPuk_Request();
			GetPinPuk_Response getPinPukResponse;
			SendRequest(getPinPukRequest, _xnpClientUser.SupervisorHandler, out getPinPukResponse);

			pin = getPinPukResponse.Pin;
			puk = getPinPukResponse.Puk;
		}

		/// <summary>
		/// Shutdown instrument
		/// </summary>
		private void ShutDownInstrument()
		{
			// go to shutdown state
			_xnpClientUser.SupervisorHandler.SetState(StateId.ShutDown);

			// go to off state
			_xnpClientUser.SupervisorHandler.SetState(StateId.Off);
		}

		/// <summary>
		/// The simulator path polls battery status with a first tick immediately and then one every
		/// 10 seconds; a real instrument gets no timer here.
		/// </summary>
		private void SetupPowerEvent()
		{
			if (IsSimulator())
			{
				// Simulated instrument has no capability to send power events. Query manually (on timer)
				_batteryTimer = new Timer(OnBatteryTimerTick, null, 0, 10000);
			}
		}

		/// <summary>
		/// Unlike the FI-event path, this raises BatteryUpdated synchronously on the caller's
		/// thread after a blocking status request.
		/// </summary>
		public void UpdatePower()
		{
			BatteryStatus_Request batteryRequest = new BatteryStatus_Request();
			BatteryStatus_Response batteryResponse;
			SendRequest(batteryRequest, _xnpClientUser.SupervisorHandler, out batteryResponse);

			if (BatteryUpdated != null)
			{
				BatteryUpdated(this, new BatteryStatusUpdateEventArgs(batteryResponse.Status));
			}
		}

		/// <summary>
		/// For a simulator, disposes the polling timer; otherwise it sends an unsubscribe request
		/// with fixed arguments, but only while the user client is still connected.
		/// </summary>
		private void TearDownPowerEvent()
		{
			if (IsSimulator())
			{
				if (_batteryTimer == null)
				{
					return;
				}
				_batteryTimer.Dispose();
				_batteryTimer = null;
				return;
			}

			if (!_xnpClientUser.IsConnected)
			{
				return;
			}

			Subscribe_Request subscribeRequest =
				new Subscribe_Request(SubscriptionCommand.Unsubscribe,
					(byte)9, 0, 0, 0);
			SendRequest(subscribeRequest, _xnpClientUser.SupervisorHandler);
		}

		private void OnBatteryTimerTick(object state)
		{
			// Ticks that arrive after the link is gone do nothing, which avoids raising errors
			// during shutdown.
			if (!IsConnected)
			{
				return;
			}

			BatteryStatus_Request batteryRequest = new BatteryStatus_Request();
			BatteryStatus_Response batteryResponse;
			IRequestInfo result = SendRequestWithInfo(batteryRequest, _xnpClientUser.SupervisorHandler, out batteryResponse);
			if (!result.IsOk)
			{
				if (!IsConnected)
				{
					return; // we want to ignore all errors after connection shutdown.
				}

				// A failed poll on a live link raises SensorError once and disposes the timer,
				// which stops further polling.
				if (SensorError != null)
				{
					SensorError(_driver.MapToException(result.Status, result.ErrorInfo, RootCauses));
				}

				_batteryTimer.Dispose();
				return;
			}

			if (BatteryUpdated != null)
			{
				BatteryUpdated(this, new BatteryStatusUpdateEventArgs(batteryResponse.Status));
			}
		}

		public event EventHandler<BatteryStatusUpdateEventArgs> BatteryUpdated;

		internal delegate void SensorErrorDelegate(SsiException exception);

		public event SensorErrorDelegate SensorError;

		/// <summary>
		/// Requires LoadCapabilitiesEx to have run; while FunctionalCapabilities is null, LINQ's
		/// Any throws ArgumentNullException.
		/// </summary>
		internal bool IsSimulator()
		{
			const ushort simulatorId = (ushort)CapabilityId.FuncSimulated;
			return FunctionalCapabilities.Any(c => (ushort)c.Id == simulatorId);
		}

		/// <summary>
		/// A simulator counts as supporting every capability. Otherwise a valid-list entry must
		/// match the id and have Valid set to Ok.
		/// </summary>
		internal bool Supports(CapabilityId capability)
		{
			return IsSimulator()
				|| ValidCapabilities
					.Any(c => (ushort)c.Id == (ushort)capability && c.Valid == CapabilityStatus.Ok);
		}

		/// <summary>
		/// Checks in a fixed priority: WiFi first, then HaLow. For example, radios [HaLow, WiFi]
		/// give WiFi, and an empty list falls through to Cirronet.
		/// </summary>
		public LinkTypes GetActiveRadio()
		{
			var getActiveRadioRequest = new Brimeto.Core.WirelessNetworking.GetActiveRadio_Request();
			Brimeto.Core.WirelessNetworking.GetActiveRadio_Response getActiveRadioResponse;
			SendRequest(getActiveRadioRequest, _xnpClientUser.SupervisorHandler, out getActiveRadioResponse);

			if (getActiveRadioResponse.Radios.Any(t => t.Type == LinkTypes.WiFi))
			{
				return LinkTypes.WiFi;
			}

			if (getActiveRadioResponse.Radios.Any(t => t.Type == LinkTypes.HaLow))
			{
				return LinkTypes.HaLow;
			}

			return LinkTypes.Cirronet;
		}

		public void SetActiveRadio(Brimeto.Core.Supervisor.LinkTypes linkType)
		{
			// Returns early when the radio is already active, so no request or apply-on-close is
			// sent.
			if (GetActiveRadio() == linkType)
			{
				return;
			}

			var requestData = new Brimeto.Core.WirelessNetworking.SetActiveRadio_Request(
					new List<Brimeto.Core.Supervisor.LinkTypeWrap> { new Brimeto.Core.Supervisor.LinkTypeWrap(linkType) }.ToArray());
			SendRequest(requestData, _xnpClientUser.SupervisorHandler);
			// The new setting is applied only when the current connection closes, not straight
			// away.
			ApplyWirelessChangesAfterConnectionClose();
		}

		public void SetNetworkPassphrase(string passphrase)
		{
			var requestData = new SetWlanPasskey_Request(passphrase);
			SendRequest(requestData, _xnpClientUser.SupervisorHandler);
			ApplyWirelessChangesAfterConnectionClose();
		}
		public GetNetworkInfo_Response GetWiFiNetworkInfo()
		{
			GetNetworkInfo_Request getNetworkInfoRequest = new GetNetworkInfo_Request();
			GetNetworkInfo_Response getNetworkInfoResponse;
			SendRequest(getNetworkInfoRequest, _xnpClientUser.SupervisorHandler, out getNetworkInfoResponse);
			return getNetworkInfoResponse;
		}

		public GetChannelRange_Response GetWiFiChannelRange()
		{
			GetChannelRange_Request getWifiChannelRangeRequest = new GetChannelRange_Request();
			GetChannelRange_Response getWifiChannelRangeResponse;
			SendRequest(getWifiChannelRangeRequest, _xnpClientUser.SupervisorHandler, out getWifiChannelRangeResponse);
			return getWifiChannelRangeResponse;
		}

		public void SetWiFiChannelRange(int serverChannel, RadioFrequency frequency, IEnumerable<int> channels)
		{
			// Each channel and the server channel are converted to TU16 before sending; the change
			// then takes effect on connection close.
			var requestData = new SetChannelRange_Request(
					frequency,
					channels.Select(c => (TU16)c).ToArray(),
					(TU16)serverChannel);
			SendRequest(requestData, _xnpClientUser.SupervisorHandler);
			ApplyWirelessChangesAfterConnectionClose();
		}

		internal GetHalowApChannels_Response GetHaLowChannelRange()
		{
			var req = new GetHalowApChannels_Request();
			SendRequest(req, _xnpClientUser.SupervisorHandler, out GetHalowApChannels_Response res);
			return res;
		}

		public GetHalowNetworkApInfo_Response GetHaLowNetworkInfo()
		{
			var req = new GetHalowNetworkApInfo_Request();
			SendRequest(req, _xnpClientUser.SupervisorHandler, out GetHalowNetworkApInfo_Response res);
			return res;
		}

		public uint GetHaLowChannel()
		{
			var networkInfo = GetHaLowNetworkInfo();
			// The channel comes from a full network-info request; no dedicated request is sent.
			return (uint)networkInfo.Channel;
		}

		public void SetHaLowChannel(uint channel)
		{
			var req = new SetHalowApChannel_Request()
			{
				Channel = channel
			};
			SendRequest(req, _xnpClientUser.SupervisorHandler, out SetHalowApChannel_Response _);
			ApplyWirelessChangesAfterConnectionClose();
		}

		public void SetHaLowChannelAndRegion(uint channel, RegulatoryDomain region)
		{
			var req = new SetHalowApChannelAndRegion_Request()
			{
				Channel = channel,
				Region = region
			};
			SendRequest(req, _xnpClientUser.SupervisorHandler, out SetHalowApChannelAndRegion_Response _);
			ApplyWirelessChangesAfterConnectionClose();
		}

		public void SetHaLowTxPower(uint power)
		{
			var req = new SetHalowApTxPower_Request()
			{
				TxPower = power
			};
			SendRequest(req, _xnpClientUser.SupervisorHandler, out SetHalowApTxPower_Response _);
			ApplyWirelessChangesAfterConnectionClose();
		}

		public void GetCirronetConfiguration(out int lockoutKey, out int networkNumber)
		{
			var req = new GetCirronetNetworkConfiguration_Request();
			SendRequest(req, _xnpClientUser.SupervisorHandler, out GetCirronetNetworkConfiguration_Response res);
			// The byte cast keeps lockoutKey within 0..255, and the sbyte cast keeps networkNumber
			// within -128..127.
			lockoutKey = (byte)res.LockoutKey;
			networkNumber = ((sbyte)res.NetworkNumber);
		}

		public void SetCirronetConfiguration(int lockoutKey, int networkNumber)
		{
			// Values outside the byte and sbyte ranges wrap when cast in an unchecked context; for
			// example, a lockout key of 300 becomes 44.
			var req = new SetCirronetNetworkConfiguration_Request(
				(sbyte)networkNumber, (byte)lockoutKey);
			SendRequest(req, _xnpClientUser.SupervisorHandler, out SetCirronetNetworkConfiguration_Response _);
			ApplyWirelessChangesAfterConnectionClose();
		}

		/// <summary>
		/// Used after every wireless setter, so changes take effect only when the current
		/// connection closes.
		/// </summary>
		private void ApplyWirelessChangesAfterConnectionClose()
		{
			ApplyWirelessChanges_Request applyWirelessChangesRequest =
				new ApplyWirelessChanges_Request(ApplyChangesTimeframe.CurrentConnectionClose);
			SendRequest(applyWirelessChangesRequest, _xnpClientUser.SupervisorHandler);
		}

		/// <summary>
		/// Used only by a Restart disconnect, which then waits for the link to change.
		/// </summary>
		private void ApplyWirelessChangesImmediate()
		{
			ApplyWirelessChanges_Request applyWirelessChangesRequest =
				new ApplyWirelessChanges_Request(ApplyChangesTimeframe.Immediate);
			SendRequest(applyWirelessChangesRequest, _xnpClientUser.SupervisorHandler);
		}

		/// <summary>
		/// Sends the request and discards any response data; failures still throw through the
		/// generic overload.
		/// </summary>
		public void SendRequest(IRequestData requestData, IXnpDeviceHandler deviceHandler)
		{
			IResponseData responseData;
			SendRequest(requestData, deviceHandler, out responseData);
		}

		public void SendRequest<TResponseData>(
				IRequestData requestData, IXnpDeviceHandler deviceHandler, out TResponseData responseData)
				where TResponseData : class, IResponseData
		{
			IRequestInfo result = SendRequestWithInfo(requestData, deviceHandler, out responseData);
			if (result.IsOk)
			{
				// A successful result returns at once, leaving responseData as the handler filled
				// it.
				return;
			}

			// map Error
			if (!IsConnected)
			{
				// When the link is down, NotConnectedException replaces the protocol error.
				throw new NotConnectedException();
			}

			throw _driver.MapToException(result.Status, result.ErrorInfo, RootCauses);
		}

		public IRequestInfo SendRequestWithInfo<TResponseData>(
			IRequestData requestData, IXnpDeviceHandler deviceHandler, out TResponseData responseData)
			where TResponseData : class, IResponseData
		{
			// A null handler throws before anything is sent. The response is whatever the handler
			// returns, with no mapping of failures here.
			if (deviceHandler == null)
			{
				throw new ArgumentNullException("Device handler.");
			}

			return deviceHandler.SendRequest(requestData, out responseData);
		}

		public void WaitForEvent<TEventData>(IXnpDeviceHandler deviceHandler, out TEventData eventData)
		{
			// Waits up to 20 seconds. On failure, the exception is NotConnectedException if the
			// link is down and the mapped error otherwise.
			IRequestInfo result = deviceHandler.WaitForFiEvent(20000, out eventData);
			if (result.IsOk)
			{
				return;
			}

			if (!IsConnected)
			{
				throw new NotConnectedException();
			}

			// map Error
			throw _driver.MapToException(result.Status, result.ErrorInfo, RootCauses);
		}

		/// <summary>
		/// Installs temporary handlers, sends the request, then blocks until the expected event, an
		/// ErrorEvent or the timeout. Handlers are always removed before the outcome is examined.
		/// </summary>
		public void SendRequestAndWaitForEvent<TEventData>(
				IRequestData requestData,
				IXnpDeviceHandler deviceHandler,
				int timeOutMs,
				out TEventData eventData)
				where TEventData : class, IEventData
		{
			// used to store the requested event
			IEventData requestedEvent = null;
			// used to determine linkdowns within this command
			bool hadLinkDown = false;

			if (deviceHandler == null)
			{
				throw new ArgumentNullException("deviceHandler");
			}

			// Resetting before subscribing and sending keeps a Set left over from an earlier call
			// from ending this wait early.
			EventResetEvent.Reset();

			XnpFiEventHandler fiEventHandler = (sender, fi, data) =>
			{
				// An ErrorEvent also ends the wait, so an instrument-side failure is reported at
				// once instead of after the timeout.
				if (!(data is TEventData) && !(data is ErrorEvent))
				{
					// only handle the requested event
					return;
				}

				// event received
				requestedEvent = data;
				EventResetEvent.Set();
			};
			// A link-down only records the fact and does not end the wait; it is used to classify
			// a later timeout or a missing event.
			XnpConnectionEventHandler connectionEventHandler = (sender, info) =>
			{
				if (info.ConnectionState == XnpConnectionState.LinkDown) //linkdown seen
				{
					hadLinkDown = true;
				}
			};

			// Subscribing before the send means an event that arrives immediately after the
			// request is still caught.
			deviceHandler.FiEvent += fiEventHandler;
			_xnpClientUser.ConnectionEvent += connectionEventHandler;

			try
			{
				IResponseData responseData;
				IRequestInfo result =
					SendRequestWithInfo(requestData, deviceHandler, out responseData);
				if (result.IsOk == false)
				{
					throw _driver.MapToException(result.Status, result.ErrorInfo, RootCauses);
				}

				// wait for expected event or timeout
				if (!EventResetEvent.WaitOne(timeOutMs))
				{
					// timeout occured
					if (hadLinkDown)
					{
						// On a timeout, a link-down seen during the call takes precedence, then a
						// currently lost connection, and only then a plain
						// OperationTimeoutException.
						throw new NotConnectedException("Linkdown occured within command.");
					}

					if (!IsConnected)
					{
						throw new NotConnectedException();
					}

					throw new OperationTimeoutException(
						String.Format("Timeout while waiting for {0}.", typeof(TEventData)));
				}
			}
			finally
			{
				// Runs on every path, including request failure and timeout, so handlers never
				// outlive the call.
				deviceHandler.FiEvent -= fiEventHandler;
				_xnpClientUser.ConnectionEvent -= connectionEventHandler;
			}

			// event received before timeout
			if ((requestedEvent == null) && (hadLinkDown))
			{
				throw new NotConnectedException("Linkdown occured within command.");
			}

			// The typed event is returned as is. An ErrorEvent is mapped using the request status
			// from its FI header and its error info.
			if (requestedEvent is TEventData)
			{
				eventData = requestedEvent as TEventData;
			}
			else if (requestedEvent is ErrorEvent)
			{
				ErrorEvent eventError = requestedEvent as ErrorEvent;
				throw _driver.MapToException(
					eventError.EventFiHeader.RequestStatus, eventError.ErrorInfo, RootCauses);
			}
			else
			{
				throw new SsiException("Unexpected Event: " + requestedEvent, 0);
			}
		}

		/// <summary>
		/// Disconnects only while connected. The UDP client is always disposed.
		/// </summary>
		public void Dispose()
		{
			// The UDP client is disconnected only when ConnectUDP had succeeded, and always before
			// the user client.
			if (IsConnected)
			{
				if (_UDPVideo)
					_xnpClientUDP.Disconnect();

				_xnpClientUser.Disconnect();
			}

			_xnpClientUDP.Dispose();

			_xnpClientUser.Dispose();
		}
	}
}
