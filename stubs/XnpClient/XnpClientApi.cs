/*
 * Stand-in for the native XNP client library (XnpClientApi), which cannot be had. It holds only
 * the functions and callbacks that the XNP wrapper (src/Xnp/Wrapper) calls, and does the real
 * transport to the instrument: TCP, or UDP for the video link, to the host and port of the link.
 *
 * Link protocol (the instrument stand-in in stubs/Instrument speaks the same): every package is
 * the 14-byte XNP header (core version u8, package type u8 [0 Xnp, 1 Router], to u16, from u16,
 * package size u16, counter u16, checksum u32; all little-endian) followed by package-size bytes.
 * Over TCP packages follow each other on the stream; over UDP each datagram holds one package.
 * - Router packages carry a router message (id u8, address u16, sub-address u8). Id 1/2/3 add a
 *   device to the link's routes (ack/nack), 4/5 remove it. Id 0 is a link command in the
 *   sub-address: the client says WhoAreYou (1) with the address it had before (0 if none); the
 *   instrument answers Greet (6) with the client's address, followed by its protocol tag (u32
 *   length + bytes) and number (u16). Goodbye (2) closes the link.
 * - Xnp packages carry one frame: FiHeader and payload. A request goes to the device address
 *   with a fresh counter; the response comes back from that address with the same counter.
 *   Frames whose message type (byte 1 of the FiHeader) is not Response are events.
 * Events run on one dispatcher thread per link. When a link (TCP or UDP) is lost, the client
 * reports status 0 on the dispatcher, tries to reach the instrument again every 500 ms, and
 * reports 1 there once it is back. XnpActivateLink reports 1 on the caller's thread;
 * SwitchLinkToTcp reports the loss on the caller's thread and the new link on the dispatcher.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Brimeto.Xnp.XnpClient.Interop
{
    /// <summary>
    /// Result codes of the client functions; 0 is success.
    /// </summary>
    public enum XnpClientResult
    {
        Ok = 0,
        XNP_CLIENT_SUCCESS = Ok,
        NotConnected = 1,
        Error = 2,
        InvalidPointer = 3,
        InvalidLink = 4,
        InvalidParameter = 5,
        Exception = 6,
        WrongAddress = 7,
        AllocationError = 8,
    }

    /// <summary>
    /// The client functions the XNP wrapper calls.
    /// </summary>
    public static class XnpClientApi
    {
        public delegate void XnpEventCallback(uint deviceAddress, int length, byte[] buffer);

        public delegate void XnpConnectCallback(uint connectionStatus);

        public delegate void XnpRawReceiveCallback(int length, byte[] data);

        public delegate void XnpRawSendCallback(int length, byte[] data);

        public delegate bool XnpClientIsTraceActiveCallback(uint traceMask, ushort channel);

        public delegate void XnpClientTraceEventCallback(uint traceMask, ushort channel, int length, byte[] buffer);

        private static readonly ConcurrentDictionary<uint, Link> Links = new ConcurrentDictionary<uint, Link>();
        private static int _nextHandle;

        public static int CallXnpCreateLinkTcp(string host, string port, XnpEventCallback eventCallback, XnpConnectCallback connectCallback, ref uint linkHandle, uint pingTimeout)
        {
            return CreateLink(false, host, port, eventCallback, connectCallback, ref linkHandle);
        }

        public static int CallXnpCreateLinkUdp(string host, string port, XnpEventCallback eventCallback, XnpConnectCallback connectCallback, ref uint linkHandle, uint pingTimeout)
        {
            return CreateLink(true, host, port, eventCallback, connectCallback, ref linkHandle);
        }

        /// <summary>
        /// Serial radio links need a radio modem, which this replacement has no transport for.
        /// </summary>
        public static int CallXnpCreateLinkSerial(string port, sbyte channel, byte networkId, bool carrierDetectRing, XnpEventCallback eventCallback, XnpConnectCallback connectCallback, ref uint linkHandle, uint pingTimeout)
        {
            return (int)XnpClientResult.InvalidLink;
        }

        public static int SwitchLinkToSerial(uint linkHandle, string port, sbyte channel, byte networkId, bool carrierDetectRing, uint connectTimeout, uint pingTimeout)
        {
            return (int)XnpClientResult.InvalidLink;
        }

        public static int CallXnpConnectLink(string host, string port, uint connectTimeout, XnpEventCallback eventCallback, XnpConnectCallback connectCallback, ref uint linkHandle, ref uint clientAddress, uint pingTimeout)
        {
            int result = CallXnpCreateLinkTcp(host, port, eventCallback, connectCallback, ref linkHandle, pingTimeout);
            return result != 0 ? result : XnpActivateLink(linkHandle, connectTimeout, ref clientAddress);
        }

        /// <summary>
        /// Connects the link and greets the instrument; clientAddress holds the address the
        /// client had before and receives the one it has now.
        /// </summary>
        public static int XnpActivateLink(uint linkHandle, uint connectTimeout, ref uint clientAddress)
        {
            var link = Find(linkHandle);
            if (link == null)
            {
                return (int)XnpClientResult.InvalidLink;
            }
            int result = link.Activate((ushort)clientAddress, (int)connectTimeout);
            if (result == 0)
            {
                clientAddress = link.ClientAddress;
                link.ConnectCallback(1);
            }
            return result;
        }

        /// <summary>
        /// Moves the link to another host and port: reports the loss at once, then the new link
        /// once it is up.
        /// </summary>
        public static int SwitchLinkToTcp(uint linkHandle, string host, string port, uint connectTimeout, uint pingTimeout)
        {
            var link = Find(linkHandle);
            if (link == null)
            {
                return (int)XnpClientResult.InvalidLink;
            }
            return link.SwitchTo(host, port, (int)connectTimeout);
        }

        public static int XnpDisconnectLink(uint linkHandle)
        {
            Link link;
            if (!Links.TryRemove(linkHandle, out link))
            {
                return (int)XnpClientResult.InvalidLink;
            }
            link.Close();
            return 0;
        }

        public static int CallXnpSetupConnection(uint linkHandle, uint deviceAddress, Delegate callback)
        {
            var link = Find(linkHandle);
            return link == null ? (int)XnpClientResult.InvalidLink : link.Route(RouterAdd, (ushort)deviceAddress);
        }

        public static int XnpDeleteConnection(uint linkHandle, uint deviceAddress)
        {
            var link = Find(linkHandle);
            return link == null ? (int)XnpClientResult.InvalidLink : link.Route(RouterRemove, (ushort)deviceAddress);
        }

        /// <summary>
        /// Sends a request frame and blocks until its response frame arrives, which is copied
        /// into responseBuffer. When the device does not answer within the frame's timeout, or
        /// the link goes down, a response with that status and an error is made here.
        /// </summary>
        public static int XnpSendRequest(uint linkHandle, uint deviceAddress, int requestLength, byte[] request, out int responseLength, byte[] responseBuffer, int includeInTraffic)
        {
            responseLength = 0;
            var link = Find(linkHandle);
            if (link == null)
            {
                return (int)XnpClientResult.InvalidLink;
            }
            return link.SendRequest((ushort)deviceAddress, request, requestLength, responseBuffer, out responseLength);
        }

        public static int XnpSendEvent(uint linkHandle, uint deviceAddress, int length, byte[] data, int includeInTraffic)
        {
            var link = Find(linkHandle);
            if (link == null)
            {
                return (int)XnpClientResult.InvalidLink;
            }
            return link.SendEvent((ushort)deviceAddress, data, length);
        }

        public static int CallXnpGetServerProtocolInfo(uint linkHandle, out string tag, out ushort number)
        {
            var link = Find(linkHandle);
            tag = link == null ? string.Empty : link.ProtocolTag;
            number = link == null ? (ushort)0 : link.ProtocolNumber;
            return link == null ? (int)XnpClientResult.InvalidLink : 0;
        }

        public static int CallSetRawCallbacks(uint linkHandle, XnpRawReceiveCallback rawReceiveCallback, XnpRawSendCallback rawSendCallback)
        {
            var link = Find(linkHandle);
            if (link == null)
            {
                return (int)XnpClientResult.InvalidLink;
            }
            link.RawReceive = rawReceiveCallback;
            link.RawSend = rawSendCallback;
            return 0;
        }

        /// <summary>
        /// The client's own trace source; this replacement writes no trace of its own, so the
        /// callbacks are only kept.
        /// </summary>
        public static int SetClientTraceCallbacks(uint linkHandle, IntPtr isTraceActiveCallback, IntPtr traceEventCallback)
        {
            return 0;
        }

        public static string ParseXnpClientResult(int result)
        {
            return ParseXnpClientResult((XnpClientResult)result);
        }

        public static string ParseXnpClientResult(XnpClientResult result)
        {
            switch (result)
            {
                case XnpClientResult.Ok: return "Success";
                case XnpClientResult.NotConnected: return "The link is not connected";
                case XnpClientResult.InvalidLink: return "No such link";
                case XnpClientResult.WrongAddress: return "No connection to that device";
                case XnpClientResult.InvalidParameter: return "Invalid parameter";
                default: return result.ToString();
            }
        }

        private static Link Find(uint linkHandle)
        {
            Link link;
            return Links.TryGetValue(linkHandle, out link) ? link : null;
        }

        private static int CreateLink(bool udp, string host, string port, XnpEventCallback eventCallback, XnpConnectCallback connectCallback, ref uint linkHandle)
        {
            IPEndPoint remote;
            if (!TryEndPoint(host, port, out remote) || eventCallback == null || connectCallback == null)
            {
                return (int)XnpClientResult.InvalidParameter;
            }
            uint handle = (uint)Interlocked.Increment(ref _nextHandle);
            Links[handle] = new Link(udp, remote, eventCallback, connectCallback);
            linkHandle = handle;
            return 0;
        }

        /// <summary>
        /// Parses an IP address and a port number; false when either is not valid.
        /// </summary>
        private static bool TryEndPoint(string host, string port, out IPEndPoint remote)
        {
            IPAddress address;
            ushort portNumber;
            remote = IPAddress.TryParse(host, out address) && ushort.TryParse(port, out portNumber) ? new IPEndPoint(address, portNumber) : null;
            return remote != null;
        }

        private const byte PackageXnp = 0;
        private const byte PackageRouter = 1;
        private const byte RouterCommand = 0;
        private const byte RouterAdd = 1;
        private const byte RouterRemove = 4;
        private const byte CommandWhoAreYou = 1;
        private const byte CommandGoodbye = 2;
        private const byte CommandGreet = 6;
        private const byte MessageTypeResponse = 2;
        private const byte StatusTimeout = 4;
        private const byte StatusLinkDown = 13;
        private const int HeaderSize = 14;

        /// <summary>
        /// One link to the instrument with its socket, reader and dispatcher threads.
        /// </summary>
        private sealed class Link
        {
            private bool _udp;
            private readonly XnpEventCallback _eventCallback;
            private readonly XnpConnectCallback _connectCallback;
            private readonly BlockingCollection<Action> _dispatch = new BlockingCollection<Action>();
            private readonly ConcurrentDictionary<ushort, Pending> _pending = new ConcurrentDictionary<ushort, Pending>();
            private readonly HashSet<ushort> _routes = new HashSet<ushort>();
            private readonly object _sendLock = new object();
            private readonly object _socketLock = new object();
            private readonly object _activateLock = new object();
            private IPEndPoint _remote;
            private Socket _socket;
            private int _counter;
            private volatile bool _closed;
            private volatile bool _up;
            private int _generation;
            private int _reconnecting;

            public Link(bool udp, IPEndPoint remote, XnpEventCallback eventCallback, XnpConnectCallback connectCallback)
            {
                _udp = udp;
                _remote = remote;
                _eventCallback = eventCallback;
                _connectCallback = connectCallback;
                var dispatcher = new Thread(() =>
                {
                    foreach (var action in _dispatch.GetConsumingEnumerable())
                    {
                        try
                        {
                            action();
                        }
                        catch (System.Exception)
                        {
                            // A failing handler must not stop the delivery of later events.
                        }
                    }
                });
                dispatcher.IsBackground = true;
                dispatcher.Name = "XnpClient dispatcher";
                dispatcher.Start();
            }

            public ushort ClientAddress { get; private set; }

            public string ProtocolTag { get; private set; } = string.Empty;

            public ushort ProtocolNumber { get; private set; }

            public XnpRawReceiveCallback RawReceive { get; set; }

            public XnpRawSendCallback RawSend { get; set; }

            public void ConnectCallback(uint status)
            {
                _connectCallback(status);
            }

            /// <summary>
            /// Opens the link; one activation at a time, so the reconnect thread, SwitchTo and
            /// XnpActivateLink never open two sockets at once.
            /// </summary>
            public int Activate(ushort oldAddress, int timeoutMs)
            {
                lock (_activateLock)
                {
                    try
                    {
                        Open(oldAddress, timeoutMs);
                        return 0;
                    }
                    catch (System.Exception)
                    {
                        CloseSocket();
                        return (int)XnpClientResult.NotConnected;
                    }
                }
            }

            public int SwitchTo(string host, string port, int timeoutMs)
            {
                IPEndPoint remote;
                if (!TryEndPoint(host, port, out remote))
                {
                    return (int)XnpClientResult.InvalidParameter;
                }
                int result;
                lock (_activateLock)
                {
                    CloseSocket();
                    _connectCallback(0);
                    _remote = remote;
                    _udp = false;
                    result = Activate(ClientAddress, timeoutMs);
                }
                if (result == 0)
                {
                    Post(() => _connectCallback(1));
                }
                else
                {
                    StartReconnect();
                }
                return 0;
            }

            public int Route(byte routerId, ushort deviceAddress)
            {
                lock (_routes)
                {
                    if (routerId == RouterAdd)
                    {
                        _routes.Add(deviceAddress);
                    }
                    else
                    {
                        _routes.Remove(deviceAddress);
                    }
                }
                if (!_up)
                {
                    return routerId == RouterAdd ? (int)XnpClientResult.NotConnected : 0;
                }
                return SendRouter(routerId, deviceAddress, 0) ? 0 : (int)XnpClientResult.NotConnected;
            }

            public int SendRequest(ushort deviceAddress, byte[] request, int length, byte[] responseBuffer, out int responseLength)
            {
                responseLength = 0;
                if (!IsRouted(deviceAddress))
                {
                    return (int)XnpClientResult.WrongAddress;
                }
                if (!_up)
                {
                    responseLength = MakeResponse(request, StatusLinkDown, "The link is down", responseBuffer);
                    return (int)XnpClientResult.NotConnected;
                }
                ushort counter = (ushort)Interlocked.Increment(ref _counter);
                var pending = new Pending();
                _pending[counter] = pending;
                try
                {
                    if (!Send(PackageXnp, deviceAddress, counter, request, length))
                    {
                        responseLength = MakeResponse(request, StatusLinkDown, "The link is down", responseBuffer);
                        return (int)XnpClientResult.NotConnected;
                    }
                    int timeoutSeconds = length >= 5 ? request[3] | (request[4] << 8) : 2;
                    if (!pending.Done.Wait(TimeSpan.FromSeconds(timeoutSeconds)))
                    {
                        responseLength = MakeResponse(request, StatusTimeout, "The device did not answer", responseBuffer);
                        return 0;
                    }
                    if (pending.Response == null)
                    {
                        responseLength = MakeResponse(request, StatusLinkDown, "The link went down", responseBuffer);
                        return (int)XnpClientResult.NotConnected;
                    }
                    if (pending.Response.Length > responseBuffer.Length)
                    {
                        return (int)XnpClientResult.AllocationError;
                    }
                    Array.Copy(pending.Response, responseBuffer, pending.Response.Length);
                    responseLength = pending.Response.Length;
                    return 0;
                }
                finally
                {
                    _pending.TryRemove(counter, out pending);
                }
            }

            public int SendEvent(ushort deviceAddress, byte[] data, int length)
            {
                if (!IsRouted(deviceAddress))
                {
                    return (int)XnpClientResult.WrongAddress;
                }
                return Send(PackageXnp, deviceAddress, 0, data, length) ? 0 : (int)XnpClientResult.NotConnected;
            }

            public void Close()
            {
                _closed = true;
                if (_up)
                {
                    SendRouter(RouterCommand, 0, CommandGoodbye);
                }
                CloseSocket();
                lock (_dispatch)
                {
                    _dispatch.CompleteAdding();
                }
            }

            /// <summary>
            /// Queues an action on the dispatcher thread; dropped once the link is closed.
            /// </summary>
            private void Post(Action action)
            {
                lock (_dispatch)
                {
                    if (!_dispatch.IsAddingCompleted)
                    {
                        _dispatch.Add(action);
                    }
                }
            }

            private bool IsRouted(ushort deviceAddress)
            {
                lock (_routes)
                {
                    return _routes.Contains(deviceAddress);
                }
            }

            /// <summary>
            /// Connects the socket, greets the instrument, restores the routes and starts reading.
            /// </summary>
            private void Open(ushort oldAddress, int timeoutMs)
            {
                var socket = _udp
                    ? new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp)
                    : new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.ReceiveTimeout = timeoutMs;
                if (!socket.ConnectAsync(_remote).Wait(timeoutMs))
                {
                    socket.Dispose();
                    throw new TimeoutException();
                }
                if (!_udp)
                {
                    socket.NoDelay = true;
                }
                int generation;
                lock (_socketLock)
                {
                    // A Close during the connect has not seen this socket: it goes here.
                    if (_closed)
                    {
                        socket.Dispose();
                        throw new ObjectDisposedException(nameof(Link));
                    }
                    _socket = socket;
                    generation = ++_generation;
                }
                var datagram = _udp ? new byte[HeaderSize + ushort.MaxValue] : null;
                SendRouter(RouterCommand, oldAddress, CommandWhoAreYou);
                byte[] greet = Receive(socket, datagram, out _);
                if (greet == null || greet[1] != PackageRouter || greet.Length < HeaderSize + 4 || greet[HeaderSize + 3] != CommandGreet)
                {
                    throw new IOException("The instrument did not greet");
                }
                ClientAddress = (ushort)(greet[HeaderSize + 1] | (greet[HeaderSize + 2] << 8));
                if (greet.Length >= HeaderSize + 10)
                {
                    int tagLength = BitConverter.ToInt32(greet, HeaderSize + 4);
                    ProtocolTag = Encoding.ASCII.GetString(greet, HeaderSize + 8, tagLength);
                    ProtocolNumber = BitConverter.ToUInt16(greet, HeaderSize + 8 + tagLength);
                }
                socket.ReceiveTimeout = 0;
                _up = true;
                ushort[] routes;
                lock (_routes)
                {
                    routes = new ushort[_routes.Count];
                    _routes.CopyTo(routes);
                }
                foreach (var route in routes)
                {
                    SendRouter(RouterAdd, route, 0);
                }
                var reader = new Thread(() => ReadLoop(socket, datagram, generation));
                reader.IsBackground = true;
                reader.Name = "XnpClient reader";
                reader.Start();
            }

            private void ReadLoop(Socket socket, byte[] datagram, int generation)
            {
                try
                {
                    while (true)
                    {
                        byte[] package = Receive(socket, datagram, out int bodyLength);
                        if (package == null)
                        {
                            break;
                        }
                        RawReceive?.Invoke(package.Length, package);
                        if (package[1] == PackageRouter)
                        {
                            if (package[HeaderSize] == RouterCommand && package[HeaderSize + 3] == CommandGoodbye)
                            {
                                break;
                            }
                            continue;
                        }
                        ushort from = BitConverter.ToUInt16(package, 4);
                        ushort counter = BitConverter.ToUInt16(package, 8);
                        var frame = new byte[bodyLength];
                        Array.Copy(package, HeaderSize, frame, 0, bodyLength);
                        Pending pending;
                        if (frame.Length > 1 && frame[1] == MessageTypeResponse && _pending.TryGetValue(counter, out pending))
                        {
                            pending.Response = frame;
                            pending.Done.Set();
                        }
                        else if (frame.Length > 1 && frame[1] != MessageTypeResponse)
                        {
                            Post(() => _eventCallback(from, frame.Length, frame));
                        }
                    }
                }
                catch (System.Exception)
                {
                    // A read error is the loss of the link, handled below.
                }
                // The loss counts only while this reader's socket is still the link's.
                if (CloseSocket(generation))
                {
                    Post(() => _connectCallback(0));
                    StartReconnect();
                }
            }

            /// <summary>
            /// Tries every 500 ms to reach the instrument again until it answers or the link is
            /// closed; then reports the link up.
            /// </summary>
            private void StartReconnect()
            {
                if (Interlocked.Exchange(ref _reconnecting, 1) == 1)
                {
                    return;
                }
                var thread = new Thread(() =>
                {
                    while (!_closed && !_up)
                    {
                        Thread.Sleep(500);
                        lock (_activateLock)
                        {
                            if (!_closed && !_up && Activate(ClientAddress, 2000) == 0)
                            {
                                Post(() => _connectCallback(1));
                            }
                        }
                    }
                    Interlocked.Exchange(ref _reconnecting, 0);
                    // The link may have dropped again after the loop's check, while this thread
                    // still kept a new reconnect from starting.
                    if (!_closed && !_up)
                    {
                        StartReconnect();
                    }
                });
                thread.IsBackground = true;
                thread.Name = "XnpClient reconnect";
                thread.Start();
            }

            /// <summary>
            /// Closes the link's socket and wakes the pending requests. With a generation, only
            /// while that is still the current one and the link is not closed; returns whether
            /// it closed.
            /// </summary>
            private bool CloseSocket(int? generation = null)
            {
                Socket socket;
                lock (_socketLock)
                {
                    if (generation.HasValue && (generation != _generation || _closed))
                    {
                        return false;
                    }
                    socket = _socket;
                    _socket = null;
                    _up = false;
                    _generation++;
                }
                if (socket != null)
                {
                    try
                    {
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (System.Exception)
                    {
                        // The socket may already be gone.
                    }
                    socket.Dispose();
                }
                foreach (var pending in _pending.Values)
                {
                    pending.Done.Set();
                }
                return true;
            }

            private bool SendRouter(byte id, ushort address, byte subAddress)
            {
                return Send(PackageRouter, 0, 0, new byte[] { id, (byte)address, (byte)(address >> 8), subAddress }, 4);
            }

            private bool Send(byte packageType, ushort to, ushort counter, byte[] body, int length)
            {
                var package = new byte[HeaderSize + length];
                package[0] = 1;
                package[1] = packageType;
                BitConverter.GetBytes(to).CopyTo(package, 2);
                BitConverter.GetBytes(ClientAddress).CopyTo(package, 4);
                BitConverter.GetBytes((ushort)length).CopyTo(package, 6);
                BitConverter.GetBytes(counter).CopyTo(package, 8);
                Array.Copy(body, 0, package, HeaderSize, length);
                Socket socket;
                lock (_socketLock)
                {
                    socket = _socket;
                }
                if (socket == null)
                {
                    return false;
                }
                try
                {
                    lock (_sendLock)
                    {
                        socket.Send(package);
                    }
                    RawSend?.Invoke(package.Length, package);
                    return true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }

            /// <summary>
            /// Reads one package (header and body); null when the stream has ended. A UDP link
            /// receives into datagram, the read loop's buffer.
            /// </summary>
            private byte[] Receive(Socket socket, byte[] datagram, out int bodyLength)
            {
                bodyLength = 0;
                if (_udp)
                {
                    int received = socket.Receive(datagram);
                    if (received < HeaderSize)
                    {
                        return null;
                    }
                    bodyLength = Math.Min(BitConverter.ToUInt16(datagram, 6), received - HeaderSize);
                    var package = new byte[HeaderSize + bodyLength];
                    Array.Copy(datagram, package, package.Length);
                    return package;
                }
                var header = new byte[HeaderSize];
                if (!ReadExactly(socket, header, 0, HeaderSize))
                {
                    return null;
                }
                bodyLength = BitConverter.ToUInt16(header, 6);
                var whole = new byte[HeaderSize + bodyLength];
                header.CopyTo(whole, 0);
                return ReadExactly(socket, whole, HeaderSize, bodyLength) ? whole : null;
            }

            private static bool ReadExactly(Socket socket, byte[] buffer, int offset, int count)
            {
                while (count > 0)
                {
                    int read = socket.Receive(buffer, offset, count, SocketFlags.None);
                    if (read == 0)
                    {
                        return false;
                    }
                    offset += read;
                    count -= read;
                }
                return true;
            }

            /// <summary>
            /// Writes a response frame for the request with the given status: its FiHeader with
            /// message type Response, then a generic error (code u8, text with a u32 length).
            /// </summary>
            private static int MakeResponse(byte[] request, byte status, string text, byte[] responseBuffer)
            {
                var header = new byte[8];
                Array.Copy(request, header, Math.Min(8, request.Length));
                header[1] = MessageTypeResponse;
                header[6] = status;
                header[7] = 0;
                var stream = new MemoryStream(responseBuffer);
                var writer = new BinaryWriter(stream);
                writer.Write(header);
                writer.Write((byte)2);
                var textBytes = Encoding.ASCII.GetBytes(text);
                writer.Write((uint)textBytes.Length);
                writer.Write(textBytes);
                return (int)stream.Position;
            }
        }

        /// <summary>
        /// A request waiting for its response.
        /// </summary>
        private sealed class Pending
        {
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim(false);

            public byte[] Response;
        }
    }
}
