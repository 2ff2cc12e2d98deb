/*
 * Runs two independent traces for one XNP client. The text trace registers this object's delegates
 * with the native client library for a link handle. Incoming string trace messages are written
 * with UTC timestamps to a UTF-8 file, and events are also forwarded to caller callbacks when
 * those callbacks ask for them. The traffic trace takes the requests, responses and events
 * reported to the Handle methods, wraps each in a TrafficLogClient or TrafficLogDevice record
 * inside a Trace_Event and appends it to a binary file. File names and callbacks are set first,
 * then InitClientTrace or InitClientTrafficTrace opens the outputs; a wrapper.trace file in the
 * current directory supplies default file names.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.Supervisor;
using Brimeto.Core.XnpProtocol;
using Brimeto.Xnp.XnpClient.Interop;
using Brimeto.Xnp.Wrapper.Reflection;

namespace Brimeto.Xnp.Wrapper
{
    internal class XnpClientTraceHandler
    {
        private readonly IXnpClientBase _xnpClient;

        private string _clientTrafficTraceFileName = String.Empty;

        private string _clientTraceFileName = String.Empty;
        /// <summary>
        /// Link handle on which the native trace callbacks are registered. Zero means no callbacks
        /// are registered, and ClientTraceIsEnabled treats zero as disabled.
        /// </summary>
        private uint _traceCallbackLinkHandle;
        private XnpTrafficCallback _xnpTrafficCallback;
        private BinaryWriter _clientTrafficTraceFile;
        private StreamWriter _clientTraceFile;
        private XnpClientApi.XnpClientIsTraceActiveCallback _xnpClientIsTraceActiveCallback;
        private XnpClientApi.XnpClientTraceEventCallback _xnpClientTraceEventCallback;

        /// <summary>
        /// These delegates are created once and held for the object's lifetime. Native code calls
        /// them through pointers from Marshal.GetFunctionPointerForDelegate, and those pointers
        /// stay valid only while the delegates are reachable.
        /// </summary>
        private readonly XnpClientApi.XnpClientIsTraceActiveCallback _isTraceActiveCallback;
        private readonly XnpClientApi.XnpClientTraceEventCallback _traceEventCallback;


        public string ClientTrafficTraceFile
        {
            get { return _clientTrafficTraceFileName; }
            // Changing the name while a traffic file is open closes that file. The new name takes
            // effect only when InitClientTrafficTrace runs again.
            set
            {
                if(ClientTrafficTraceIsEnabled() && _clientTrafficTraceFileName != value)
                    DisableClientTrafficTrace();

                _clientTrafficTraceFileName = value;
            }
        }
        public bool AppendClientTrafficTrace { get; set; }


        public string ClientTraceFile
        {
            get { return _clientTraceFileName; }
            set
            {
                // Works the same way for the text trace, except that DisableClientTrace also
                // unregisters the native callbacks.
                if(ClientTraceIsEnabled() && _clientTraceFileName != value)
                    DisableClientTrace();

                _clientTraceFileName = value;
            }
        }
        public bool AppendClientTrace { get; set; }

        public XnpClientTraceHandler(IXnpClientBase xnpClient)
        {
            _isTraceActiveCallback = OnIsTraceActiveCallback;
            _traceEventCallback = OnTraceEventCallback;

            _xnpClient = xnpClient;
            _traceCallbackLinkHandle = 0;
        }

        public void InitClientTrace(uint linkHandle)
        {
            // Disabling first keeps repeated calls from leaving an old writer or registration
            // behind.
            DisableClientTrace();

            //check for old-style trace file
            if (String.IsNullOrEmpty(_clientTraceFileName) && File.Exists("wrapper.trace"))
            {
                // With no name set and wrapper.trace present, the trace is appended to a
                // per-client file, for example XnpClientTrace_Pump.txt for a client named Pump.
                AppendClientTrace = true;
                ClientTraceFile = String.Format("XnpClientTrace_{0}.txt", _xnpClient.Name);
            }

            // Without a file name, callbacks are registered only when both caller callbacks are
            // already set. SetIsTraceActiveCallback and SetTraceEventCallback must therefore be
            // called before this method to have an effect.
            if (String.IsNullOrEmpty(_clientTraceFileName))
                if (_xnpClientTraceEventCallback == null || _xnpClientIsTraceActiveCallback == null)
                    return;

            try
            {
                if (!String.IsNullOrEmpty(_clientTraceFileName))
                    _clientTraceFile = new StreamWriter(_clientTraceFileName, AppendClientTrace, System.Text.Encoding.UTF8);

                // A registration failure is logged to the file just opened and rethrown. The outer
                // handler then closes the file and reports on the console instead of rethrowing.
                try
                {
                    SetClientTraceCallbacks(linkHandle);
                }
                catch (Exception ex)
                {
                    LogToTraceFile("XnpClientTraceHandler: SetClientTraceCallbacks failed, " + ex.Message);
                    throw;
                }

                LogToTraceFile("XnpClientTraceHandler: Client trace enabled.");
            }
            catch (Exception ex)
            {
                DisableClientTrace();
                Console.WriteLine("XnpClientTraceHandler: InitClientTrace failed, " + ex.Message);
            }
        }

        public void DisableClientTrace()
        {
            
            try
            {
                // A failure to unregister is only logged, so the file below still gets closed; the
                // handle then stays non-zero.
                ClearClientTraceCallbacks();
            }
            catch (Exception ex)
            {
                LogToTraceFile("XnpClientTraceHandler: ClearClientTraceCallbacks failed, " + ex.Message);
            }

            if (_clientTraceFile != null)
            {
                // This is logged before Close because LogToTraceFile writes only while the writer
                // is open.
                LogToTraceFile("XnpClientTraceHandler: Client trace disabled.");
                _clientTraceFile.Close();
                _clientTraceFile = null;
            }
        }

        public void InitClientTrafficTrace()
        {
            // With no name and no wrapper.trace, the traffic trace stays off. With wrapper.trace,
            // records are appended to XnpClientTraffic_<Name>.trace.
            if (String.IsNullOrEmpty(_clientTrafficTraceFileName))
            {
                if(File.Exists("wrapper.trace"))
                {
                    AppendClientTrafficTrace = true;
                    ClientTrafficTraceFile = String.Format("XnpClientTraffic_{0}.trace", _xnpClient.Name);
                }
                else
                {
                    DisableClientTrafficTrace();
                    return;
                }
            }

            // An open file is kept as it is, because the name setter already closes it on any real
            // change of name.
            if (ClientTrafficTraceIsEnabled())
                return;

            try
            {
                // AppendClientTrafficTrace chooses between appending to the existing file and
                // creating or truncating it. If opening fails, any writer is closed and the error
                // is reported only on the console.
                _clientTrafficTraceFile =
                    new BinaryWriter(new FileStream(_clientTrafficTraceFileName,
                        AppendClientTrafficTrace ? FileMode.Append : FileMode.Create, FileAccess.Write));
            }
            catch (Exception ex)
            {
                DisableClientTrafficTrace();
                Console.WriteLine("XnpClientTraceHandler: InitClientTrafficTrace failed, " + ex.Message);
            }
        }

        public void DisableClientTrafficTrace()
        {
            if (_clientTrafficTraceFile != null)
            {
                _clientTrafficTraceFile.Close();
                _clientTrafficTraceFile = null;
            }
        }

        public void SetTrafficCallback(XnpTrafficCallback xnpTrafficCallback)
        {
            _xnpTrafficCallback = xnpTrafficCallback;
        }

        public void SetIsTraceActiveCallback(XnpClientApi.XnpClientIsTraceActiveCallback xnpClientIsTraceActiveCallback)
        {
            _xnpClientIsTraceActiveCallback = xnpClientIsTraceActiveCallback;
        }

        public void SetTraceEventCallback(XnpClientApi.XnpClientTraceEventCallback xnpClientTraceEventCallback)
        {
            _xnpClientTraceEventCallback = xnpClientTraceEventCallback;
        }

        public void HandleRequestSend(uint deviceAddress, FiHeader fiHeader, DeviceFuncBase request, Int32 requestBufferLength, Byte[] requestBuffer)
        {
            // The point of using a XnpTrafficCallback was to have an alternate way to access the traffic
            // data in case binary writes to a file is not wanted. Legacy XNPClient calls this callback
            // as soon as data is received in xnpclientrx::RespReceive. To mimic that behavior more closely,
            // traffic callback is BEFORE clientTrafficTrace file write
            if (_xnpTrafficCallback != null)
                _xnpTrafficCallback(requestBufferLength, requestBuffer);

            if (!ClientTrafficTraceIsEnabled()) 
                return;

            // Address keeps only the low 16 bits while Name shows the full value. For example,
            // 0x10005 is logged with Address 5 and name "Device [?:65541]".
            DeviceInfo toDeviceInfo = new DeviceInfo
            {
                Address = (ushort)deviceAddress,
                Name = "Device [?:" + deviceAddress + "]"
            };
            ClientInfo fromClientInfo = new ClientInfo
            {
                Address = _xnpClient.Address,
                Name = _xnpClient.Name
            };

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    // The logged payload is the request object serialized again, not
                    // requestBuffer, and the XnpHeader is a default instance. The raw buffer
                    // reaches only the traffic callback.
                    request.ToBinaryStream(binaryWriter);

                    var deviceTrafficLogData = new TrafficLogClient(
                        fromClientInfo,
                        toDeviceInfo,
                        new XnpHeader(),
                        fiHeader,
                        new TBlob(memoryStream.ToArray()));

                    LogToTrafficTraceLog(deviceTrafficLogData);
                }
            }
        }

        public void HandleResponseReceive(uint deviceAddress, Int32 responseBufferLength, Byte[] responseBuffer)
        {
            // Callback called BEFORE LogToTrafficTraceLog, see comment above ^^ for rationale
            if (_xnpTrafficCallback != null)
                _xnpTrafficCallback(responseBufferLength, responseBuffer);

            if (!ClientTrafficTraceIsEnabled()) 
                return;

            FiHeader fiHeader = new FiHeader();
            DeviceInfo fromDeviceInfo = new DeviceInfo
            {
                Address = (ushort)deviceAddress,
                Name = "Device [?:" + deviceAddress + "]"
            };
            ClientInfo toClientInfo = new ClientInfo
            {
                Address = _xnpClient.Address,
                Name = _xnpClient.Name
            };

            using (MemoryStream memoryStream = new MemoryStream(responseBuffer))
            {
                using (var binaryReader = new BinaryReader(memoryStream))
                {
                    // The FiHeader is parsed from the front of the raw response, and the remaining
                    // bytes up to responseBufferLength become the data. For example, with 20 bytes
                    // and a header that consumed 8, bytes 8 to 19 are copied. responseBufferLength
                    // must not exceed the buffer and must cover at least the header.
                    fiHeader.ParseBinaryStream(binaryReader);

                    // We've parsed as much as we can from the stream. Use the rest as the data.
                    long length = responseBufferLength - memoryStream.Position;
                    byte[] dataBuffer = new byte[length];
                    Array.Copy(responseBuffer, (int) memoryStream.Position, dataBuffer, 0, (int) length);

                    var deviceTrafficLogData = new TrafficLogDevice(
                        fromDeviceInfo,
                        toClientInfo,
                        new XnpHeader(),
                        fiHeader,
                        new TBlob(dataBuffer));

                    LogToTrafficTraceLog(deviceTrafficLogData);
                }
            }
        }

        /// <summary>
        /// Device events are logged in the device-to-client direction like responses. The payload
        /// is funcData serialized again instead of being parsed from eventBuffer, and the caller
        /// supplies fiHeader.
        /// </summary>
        public void HandleServerEventReceive(uint deviceAddress, FiHeader fiHeader, DeviceFuncBase funcData,
                                             Int32 eventBufferLength, Byte[] eventBuffer)
        {
            // Callback called BEFORE LogToTrafficTraceLog, see comment above ^^ for rationale
            if (_xnpTrafficCallback != null)
                _xnpTrafficCallback(eventBufferLength, eventBuffer);

            if (!ClientTrafficTraceIsEnabled())
                return;

            DeviceInfo fromDeviceInfo = new DeviceInfo
            {
                Address = (ushort)deviceAddress,
                Name = "Device [?:" + deviceAddress + "]"
            };
            ClientInfo toClientInfo = new ClientInfo
            {
                Address = _xnpClient.Address,
                Name = _xnpClient.Name
            };

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    funcData.ToBinaryStream(binaryWriter);

                    var deviceTrafficLogData = new TrafficLogDevice(
                        fromDeviceInfo,
                        toClientInfo,
                        new XnpHeader(),
                        fiHeader,
                        new TBlob(memoryStream.ToArray()));

                    LogToTrafficTraceLog(deviceTrafficLogData);
                }
            }
        }

        public void HandleClientEventSend(uint deviceAddress, FiHeader fiHeader, DeviceFuncBase funcData,
                                          Int32 eventBufferLength, Byte[] eventBuffer)
        {
            // The point of using a XnpTrafficCallback was to have an alternate way to access the traffic
            // data in case binary writes to a file is not wanted. Legacy XNPClient calls this callback
            // as soon as data is received in xnpclientrx::RespReceive. To mimic that behavior more closely,
            // traffic callback is BEFORE clientTrafficTrace file write
            if(_xnpTrafficCallback != null)
                _xnpTrafficCallback(eventBufferLength, eventBuffer);

            if (!ClientTrafficTraceIsEnabled())
                return;

            DeviceInfo toDeviceInfo = new DeviceInfo
            {
                Address = (ushort)deviceAddress,
                Name = "Device [?:" + deviceAddress + "]"
            };
            ClientInfo fromClientInfo = new ClientInfo
            {
                Address = _xnpClient.Address,
                Name = _xnpClient.Name
            };

            // Client events are logged in the client-to-device direction, serialized the same way
            // as in HandleRequestSend.
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            funcData.ToBinaryStream(binaryWriter);

            TrafficLogClient deviceTrafficLogData = new TrafficLogClient(
                fromClientInfo,
                toDeviceInfo,
                new XnpHeader(), // Not used for client EVENT structure
                fiHeader,
                new TBlob(memoryStream.ToArray()));

            LogToTrafficTraceLog(deviceTrafficLogData);
        }

        public void LogToTrafficTraceLog(DeviceValueType trafficLogData)
        {
            // Only client or device traffic records are written; any other DeviceValueType is
            // dropped without notice.
            if (!ClientTrafficTraceIsEnabled() ||
                !(trafficLogData is TrafficLogClient) && !(trafficLogData is TrafficLogDevice))
                return;

            // We separate the files because there is not really any use to have client side tracelog
            // files with old-style Trace_Event structs in them since we'll just stream the custom CLNTTLOG messages.
            // We're taking advantage of the fact that Trace_Event files with only TLOG data is binary
            // compatible with the CLNTTLOG files (they both contain [Trace_Event + custom XNP data])

            long l = DateTime.Now.ToFileTimeUtc();
            // ToFileTimeUtc returns a 64-bit count of 100-ns ticks, which is split into low and
            // high 32-bit words. For example, 0x0000000500000007 gives low 7 and high 5.
            Core.CommonTypes.TSyncTime tSyncTime = new Core.CommonTypes.TSyncTime((uint)(l & 0xffffffff), (uint)(l >> 32)); // 100ns
            Core.CommonTypes.TraceHeader traceHeader = new Core.CommonTypes.TraceHeader {Timestamp = tSyncTime, DataTypeId = trafficLogData.Type_Id};

            using(MemoryStream memoryStream = new MemoryStream())
            {
                // On any failure, the name is reset to empty through its setter, which closes the
                // file. Later traffic is then not logged until InitClientTrafficTrace opens a file
                // again.
                try
                {
                    using (var binaryWriter = new BinaryWriter(memoryStream))
                    {
                        trafficLogData.ToBinaryStream(binaryWriter);
                    }

                    // The serialized record becomes the data of a Trace_Event whose header carries
                    // the timestamp and the record's Type_Id. Flushing after each record keeps the
                    // file complete up to the last event.
                    Trace_Event clientTrafficTlogMessage = new Trace_Event(traceHeader, new TBlob(memoryStream.ToArray()));

                    clientTrafficTlogMessage.ToBinaryStream(_clientTrafficTraceFile);
                    _clientTrafficTraceFile.Flush();
                }
                catch (Exception ex)
                {
                    // This trace is probably attempted while host app is shutting down and file has been closed
                    ClientTrafficTraceFile = String.Empty;
                    Console.WriteLine("LogToTrafficTraceLog: Caught exception, " + ex.Message);
                }
            }

        }

        public void LogToTraceFile(string message)
        {
            // Writes one line in the form "[yy-MM-dd HH:mm:ss.fff] message" in UTC and flushes at
            // once. Nothing is written while no text trace file is open.
            if (_clientTraceFile != null)
            {
                _clientTraceFile.WriteLine("[{0}] {1}", DateTime.UtcNow.ToString("yy-MM-dd HH:mm:ss.fff"), message);
                _clientTraceFile.Flush();
            }
        }

        /// <summary>
        /// The native side asks whether to produce an event for a mask and channel. While the text
        /// trace is enabled, the answer is true for every mask and channel; otherwise the caller's
        /// callback decides, but only when both caller callbacks are set.
        /// </summary>
        private bool OnIsTraceActiveCallback(uint traceMask, ushort channel)
        {
            if (ClientTraceIsEnabled())
                return true;

            if(_xnpClientTraceEventCallback != null && _xnpClientIsTraceActiveCallback != null)
            {
                return _xnpClientIsTraceActiveCallback(traceMask, channel);
            }

            return false;
        }

        private void OnTraceEventCallback(uint traceMask, ushort channel, int traceEventLength, byte[] traceEventBuffer)
        {
            if (ClientTraceIsEnabled())
            {
                try
                {
                    Trace_Event traceEvent = new Trace_Event();
                    traceEvent.ParseBinaryStream(new BinaryReader(new MemoryStream(traceEventBuffer)));
                    // Only string trace messages are decoded and written to the file, and other
                    // event types never reach it. Parse errors go to the console and do not stop
                    // the forwarding below.
                    if (traceEvent.TraceHeader.DataTypeId == (ushort) DataTypes.Trace_StringATraceMessage)
                    {
                        TStringA message = new TStringA();
                        message.ParseBinaryStream(new BinaryReader(new MemoryStream(traceEvent.TraceData.Data)));

                        LogToTraceFile((string)message);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("TraceEventCallback called, Caught exception: {0}", ex.Message);
                }
            }

            if (_xnpClientTraceEventCallback != null && _xnpClientIsTraceActiveCallback != null)
            {
                // The native side may deliver events only because the file trace asked for
                // everything. The caller's callback is therefore asked again for each event, so
                // the caller receives only what it selects.
                if (_xnpClientIsTraceActiveCallback(traceMask, channel))
                {
                    _xnpClientTraceEventCallback(traceMask, channel, traceEventLength, traceEventBuffer);
                }
            }
        }

        private void SetClientTraceCallbacks(uint linkHandle)
        {
            // Any existing registration is removed first, so the callbacks are bound to at most
            // one link handle. The handle is stored only after the native call returns 0, so a
            // failed registration leaves it at zero.
            if (_traceCallbackLinkHandle != 0)
                ClearClientTraceCallbacks();

            IntPtr clientIsTraceActiveCallbackPtr = Marshal.GetFunctionPointerForDelegate(_isTraceActiveCallback);
            IntPtr clientTraceEventCallbackPtr = Marshal.GetFunctionPointerForDelegate(_traceEventCallback);

            int retVal = XnpClientApi.SetClientTraceCallbacks(linkHandle, clientIsTraceActiveCallbackPtr, clientTraceEventCallbackPtr);

            if (retVal != 0)
                throw new Exception(String.Format("XnpClientApi.SetClientTraceCallbacks call failed: {0}", XnpClientApi.ParseXnpClientResult(retVal)));

            _traceCallbackLinkHandle = linkHandle;
        }

        private void ClearClientTraceCallbacks()
        {
            if (_traceCallbackLinkHandle == 0)
                return;

            // Zero pointers unregister the callbacks. On a non-zero result this throws and keeps
            // the handle, so a later call tries again.
            IntPtr clientIsTraceActiveCallbackPtr = IntPtr.Zero;
            IntPtr clientTraceEventCallbackPtr = IntPtr.Zero;

            int retVal = XnpClientApi.SetClientTraceCallbacks(_traceCallbackLinkHandle, clientIsTraceActiveCallbackPtr, clientTraceEventCallbackPtr);

            if (retVal != 0)
                throw new Exception(String.Format("XnpClientApi.SetClientTraceCallbacks call failed: {0}", XnpClientApi.ParseXnpClientResult(retVal)));

            _traceCallbackLinkHandle = 0;
        }

        private bool ClientTraceIsEnabled()
        {
            // The text trace counts as enabled only with a registered handle plus either an open
            // file or both caller callbacks.
            if (_traceCallbackLinkHandle == 0)
                return false;

            if (_clientTraceFile != null)
                return true;

            if (_xnpClientTraceEventCallback != null && _xnpClientIsTraceActiveCallback != null)
                return true;
            return false;
        }

        private bool ClientTrafficTraceIsEnabled()
        {
            // Traffic tracing is on exactly while a binary writer is open.
            return _clientTrafficTraceFile != null;
        }
    }
}
