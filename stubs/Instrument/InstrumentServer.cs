/*
 * Part of the stand-in for the instrument (see Program.cs): the TCP and UDP
 * links on 127.0.0.1, one session per client, packages in and out.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Brimeto.Stubs.Instrument
{
    /// <summary>
    /// The instrument's side of the links: a TCP listener and a UDP socket on 127.0.0.1, one
    /// session per client link, packages in and out (see stubs/XnpClient/XnpClientApi.cs for the
    /// link protocol). Frames are handed to the Instrument, which answers them.
    /// </summary>
    internal sealed class InstrumentServer : IDisposable
    {
        internal const int HeaderSize = 14;
        internal const byte PackageXnp = 0;
        private const byte PackageRouter = 1;
        private const byte RouterCommand = 0;
        private const byte RouterAdd = 1;
        private const byte RouterAddAck = 2;
        private const byte RouterAddNack = 3;
        private const byte RouterRemove = 4;
        private const byte RouterRemoveAck = 5;
        private const byte CommandWhoAreYou = 1;
        private const byte CommandGoodbye = 2;
        private const byte CommandGreet = 6;
        internal const string ProtocolTag = "XNP";
        internal const ushort ProtocolNumber = 2;

        private readonly Instrument _instrument;
        private readonly int _requestedPort;
        private readonly int _requestedUdpPort;
        private readonly ConcurrentDictionary<Session, bool> _sessions = new ConcurrentDictionary<Session, bool>();
        private readonly ConcurrentDictionary<EndPoint, Session> _udpSessions = new ConcurrentDictionary<EndPoint, Session>();
        private TcpListener _listener;
        private Socket _udp;
        private volatile bool _stopped;
        private DateTime _refuseUntil = DateTime.MinValue;
        private int _nextClientAddress = 0x1000;

        public InstrumentServer(Instrument instrument, int port, int udpPort)
        {
            _instrument = instrument;
            _requestedPort = port;
            _requestedUdpPort = udpPort;
            instrument.Server = this;
        }

        public int Port { get; private set; }

        public int UdpPort { get; private set; }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Loopback, _requestedPort);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            StartThread("accept", AcceptLoop);
            if (_requestedUdpPort >= 0)
            {
                _udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                _udp.Bind(new IPEndPoint(IPAddress.Loopback, _requestedUdpPort));
                UdpPort = ((IPEndPoint)_udp.LocalEndPoint).Port;
                StartThread("udp", UdpLoop);
            }
        }

        /// <summary>
        /// Drops every TCP link and refuses new ones for the given time, as when the instrument
        /// goes out of reach. UDP links have no connection to drop; their sessions stay.
        /// </summary>
        public void DropLinks(TimeSpan downtime)
        {
            _refuseUntil = DateTime.UtcNow + downtime;
            foreach (var session in _sessions.Keys)
            {
                if (!session.IsUdp)
                {
                    session.Close();
                }
            }
        }

        public IEnumerable<Session> Sessions
        {
            get { return _sessions.Keys; }
        }

        public void Dispose()
        {
            _stopped = true;
            _instrument.StopTimers();
            _listener?.Stop();
            _udp?.Dispose();
            foreach (var session in _sessions.Keys)
            {
                session.Close();
            }
        }

        private static void StartThread(string name, ThreadStart start)
        {
            var thread = new Thread(start);
            thread.IsBackground = true;
            thread.Name = "Instrument " + name;
            thread.Start();
        }

        private void AcceptLoop()
        {
            while (!_stopped)
            {
                Socket socket;
                try
                {
                    socket = _listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                if (DateTime.UtcNow < _refuseUntil)
                {
                    socket.Dispose();
                    continue;
                }
                socket.NoDelay = true;
                var session = new Session(socket, null);
                _sessions[session] = true;
                StartThread("session", () => SessionLoop(session));
            }
        }

        private void SessionLoop(Session session)
        {
            try
            {
                while (!_stopped)
                {
                    var header = new byte[HeaderSize];
                    if (!ReadExactly(session.Socket, header, HeaderSize))
                    {
                        break;
                    }
                    var body = new byte[BitConverter.ToUInt16(header, 6)];
                    if (!ReadExactly(session.Socket, body, body.Length))
                    {
                        break;
                    }
                    if (!HandlePackage(session, header, body))
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // The link is gone.
            }
            session.Close();
            _sessions.TryRemove(session, out _);
        }

        private void UdpLoop()
        {
            var buffer = new byte[HeaderSize + ushort.MaxValue];
            while (!_stopped)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int received;
                try
                {
                    received = _udp.ReceiveFrom(buffer, ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (Exception)
                {
                    return;
                }
                if (received < HeaderSize)
                {
                    continue;
                }
                var header = new byte[HeaderSize];
                Array.Copy(buffer, header, HeaderSize);
                var body = new byte[Math.Min(BitConverter.ToUInt16(header, 6), received - HeaderSize)];
                Array.Copy(buffer, HeaderSize, body, 0, body.Length);
                var session = _udpSessions.GetOrAdd(from, endPoint =>
                {
                    var created = new Session(_udp, endPoint);
                    _sessions[created] = true;
                    return created;
                });
                // Requests over UDP are answered on a worker so that a slow answer does not hold
                // up the datagrams behind it.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        if (!HandlePackage(session, header, body))
                        {
                            _udpSessions.TryRemove(session.UdpRemote, out _);
                            _sessions.TryRemove(session, out _);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("Instrument: " + e.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Handles one package; false when the client said goodbye.
        /// </summary>
        private bool HandlePackage(Session session, byte[] header, byte[] body)
        {
            if (header[1] == PackageRouter)
            {
                if (body.Length < 4)
                {
                    return true;
                }
                byte id = body[0];
                ushort address = BitConverter.ToUInt16(body, 1);
                byte sub = body[3];
                if (id == RouterCommand && sub == CommandWhoAreYou)
                {
                    session.ClientAddress = AssignAddress(address);
                    var greet = new MemoryStream();
                    var writer = new BinaryWriter(greet);
                    writer.Write(RouterCommand);
                    writer.Write(session.ClientAddress);
                    writer.Write(CommandGreet);
                    writer.Write((uint)ProtocolTag.Length);
                    writer.Write(Encoding.ASCII.GetBytes(ProtocolTag));
                    writer.Write(ProtocolNumber);
                    session.Send(PackageRouter, 0, 0, greet.ToArray());
                }
                else if (id == RouterCommand && sub == CommandGoodbye)
                {
                    return false;
                }
                else if (id == RouterAdd)
                {
                    bool known = _instrument.IsDevice(address);
                    if (known)
                    {
                        session.Routes[address] = true;
                    }
                    session.Send(PackageRouter, 0, 0, new byte[] { known ? RouterAddAck : RouterAddNack, body[1], body[2], 0 });
                }
                else if (id == RouterRemove)
                {
                    session.Routes.TryRemove(address, out _);
                    session.Send(PackageRouter, 0, 0, new byte[] { RouterRemoveAck, body[1], body[2], 0 });
                }
                return true;
            }
            ushort to = BitConverter.ToUInt16(header, 2);
            ushort counter = BitConverter.ToUInt16(header, 8);
            _instrument.HandleFrame(session, to, counter, body);
            return true;
        }

        /// <summary>
        /// Gives a client back the address it had, unless another open link uses it.
        /// </summary>
        private ushort AssignAddress(ushort wanted)
        {
            foreach (var session in _sessions.Keys)
            {
                if (session.ClientAddress == wanted && !session.ClientGone)
                {
                    wanted = 0;
                }
            }
            return wanted != 0 ? wanted : (ushort)Interlocked.Increment(ref _nextClientAddress);
        }

        private static bool ReadExactly(Socket socket, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = socket.Receive(buffer, offset, count - offset, SocketFlags.None);
                if (read == 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }

    /// <summary>
    /// One client link: its address, the devices it has routes to, and what the supervisor knows
    /// of it.
    /// </summary>
    internal sealed class Session
    {
        private readonly object _sendLock = new object();
        private volatile bool _closed;

        public Session(Socket socket, EndPoint udpRemote)
        {
            Socket = socket;
            UdpRemote = udpRemote;
        }

        public Socket Socket { get; private set; }

        public EndPoint UdpRemote { get; private set; }

        public bool IsUdp
        {
            get { return UdpRemote != null; }
        }

        public ushort ClientAddress { get; set; }

        public ConcurrentDictionary<ushort, bool> Routes { get; } = new ConcurrentDictionary<ushort, bool>();

        /// <summary>
        /// The name the client registered with; null until it registers.
        /// </summary>
        public string ClientName { get; set; }

        public uint UnlockSeed { get; set; }

        public bool Closed
        {
            get { return _closed; }
        }

        /// <summary>
        /// True when the link is closed, also when the client has closed its end and the
        /// session loop has not noticed yet.
        /// </summary>
        public bool ClientGone
        {
            get
            {
                if (_closed || IsUdp)
                {
                    return _closed;
                }
                try
                {
                    return Socket.Poll(0, SelectMode.SelectRead) && Socket.Available == 0;
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Sends a package; false when the link is gone.
        /// </summary>
        public bool Send(byte packageType, ushort from, ushort counter, byte[] body)
        {
            var package = new byte[InstrumentServer.HeaderSize + body.Length];
            package[0] = 1;
            package[1] = packageType;
            BitConverter.GetBytes(ClientAddress).CopyTo(package, 2);
            BitConverter.GetBytes(from).CopyTo(package, 4);
            BitConverter.GetBytes((ushort)body.Length).CopyTo(package, 6);
            BitConverter.GetBytes(counter).CopyTo(package, 8);
            body.CopyTo(package, InstrumentServer.HeaderSize);
            if (_closed)
            {
                return false;
            }
            try
            {
                lock (_sendLock)
                {
                    if (IsUdp)
                    {
                        Socket.SendTo(package, UdpRemote);
                    }
                    else
                    {
                        Socket.Send(package);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a frame (a message with its FiHeader) from a device; false when the link is gone.
        /// </summary>
        public bool SendFrame(ushort from, ushort counter, byte[] frame)
        {
            return Send(InstrumentServer.PackageXnp, from, counter, frame);
        }

        public void Close()
        {
            if (_closed)
            {
                return;
            }
            _closed = true;
            if (!IsUdp)
            {
                try
                {
                    Socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                    // Already gone.
                }
                Socket.Dispose();
            }
        }
    }
}
