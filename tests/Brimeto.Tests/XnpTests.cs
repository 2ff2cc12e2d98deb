using System;
using System.Linq;
using System.Net;
using System.Reflection;
using Brimeto.Core.FileTransfer;
using Brimeto.Core.Supervisor;
using Brimeto.Core.XnpProtocol;
using Brimeto.Stubs.Instrument;
using Brimeto.Xnp.Wrapper;
using Brimeto.Xnp.XnpClient.HelpClasses;
using Xunit;

namespace Brimeto.Tests
{
    /// <summary>
    /// The XNP wrapper through the client replacement against the instrument stand-in on
    /// loopback.
    /// </summary>
    public class XnpTests : IDisposable
    {
        private readonly Instrument _instrument = new Instrument();
        private readonly InstrumentServer _server;
        /// <summary>
        /// The name "xnp test" is the key the instrument model files this client under, which later
        /// tests look up in Model.Clients.
        /// </summary>
        private readonly XnpClientHandlerUser _client = new XnpClientHandlerUser("xnp test", 30);

        public XnpTests()
        {
            _server = new InstrumentServer(_instrument, 0, -1);
            _server.Start();
            // Runs in the constructor, so it precedes every Connect call made by the tests.
            _client.LoadAssembly(typeof(FiHeader).Assembly);
        }

        public void Dispose()
        {
            // The client disconnects while the server is still running, and the server is disposed
            // last.
            _client.Disconnect();
            _client.Dispose();
            _server.Dispose();
        }

        private IRequestInfo Connect()
        {
            // The remote endpoint takes the server's Port property, so the test needs no fixed
            // port number.
            var link = new XnpTcpLinkInfo(XnpTcpLinkInfo.DefaultLocalIPEndpoint, new IPEndPoint(IPAddress.Loopback, _server.Port)) { TimeoutOffset = 2 };
            // The unlock callback derives the key from the level and seed through
            // AccessLevelHelper, unlike the wrong-key test, which echoes the seed back.
            return _client.Connect(link, (level, seed) => AccessLevelHelper.GetKey(level, seed), null);
        }

        [Fact]
        public void ConnectRegistersUnlocksAndPrepares()
        {
            Assert.True(Connect().IsOk);
            Assert.Equal(XnpConnectionState.Connected, _client.ConnectionState);
            Assert.Equal(StateId.Run, _instrument.Model.State);
            Assert.True(_instrument.Model.Clients["xnp test"].Unlocked);
        }

        [Fact]
        public void WrongUnlockKeyFailsTheConnect()
        {
            var link = new XnpTcpLinkInfo(XnpTcpLinkInfo.DefaultLocalIPEndpoint, new IPEndPoint(IPAddress.Loopback, _server.Port));
            // Returning the seed itself as the key fails the unlock, so the connect fails and the
            // client falls back to Disconnected.
            var info = _client.Connect(link, (level, seed) => seed, null);
            Assert.False(info.IsOk);
            Assert.Equal(XnpConnectionState.Disconnected, _client.ConnectionState);
        }

        [Fact]
        public void ClientAddressZeroFailsTheConnectAndClosesTheLink()
        {
            // The instrument's address counter wraps, so the next client is given address 0.
            typeof(InstrumentServer).GetField("_nextClientAddress", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_server, 0xFFFF);
            Assert.False(Connect().IsOk);
            // Polls for up to 2000 ms until every server session reports ClientGone, showing that
            // the client closed the link after the zero address.
            Assert.True(DriverHarness.WaitFor(() => _server.Sessions.All(session => session.ClientGone), 2000));
        }

        [Fact]
        public void RequestGetsItsResponse()
        {
            Assert.True(Connect().IsOk);
            var info = _client.SupervisorHandler.SendRequest(new GetInstrumentInfo_Request(), out GetInstrumentInfo_Response response);
            Assert.True(info.IsOk);
            Assert.Equal(_instrument.Model.ModelName, (string)response.ModelName);
            Assert.Equal(_instrument.Model.SerialNumber, (uint)response.SerialNumber);
        }

        [Fact]
        public void RequestToAnUnknownFunctionComesBackAsProtocolError()
        {
            Assert.True(Connect().IsOk);
            // With no type-16 device left in the model, the instrument answers AddDevice(16) with
            // a protocol error instead of a normal reply.
            _instrument.Model.Devices.RemoveAll(d => d.Type == 16);
            var info = _client.AddDevice(16);
            Assert.False(info.IsOk);
            Assert.Equal(RequestStatus.ProtocolError, info.Status);
        }

        [Fact]
        public void RequestWithItsBoundEventChangesState()
        {
            Assert.True(Connect().IsOk);
            var info = _client.SupervisorHandler.SetState(StateId.Service, 5000);
            Assert.True(info.IsOk, info.ToString());
            // Reads the state back through a separate request to confirm that SetState took effect
            // on the instrument.
            Assert.True(_client.SupervisorHandler.GetState(out StateId state).IsOk);
            Assert.Equal(StateId.Service, state);
        }

        [Fact]
        public void FileIsReadChunkByChunk()
        {
            Assert.True(Connect().IsOk);
            Assert.True(_client.AddDevice(16, out IXnpDeviceHandler im).IsOk);
            // Two full chunks plus 123 bytes, so the read takes three chunks and the last one is
            // partial. Seed 1 makes the bytes the same on every run.
            var content = new byte[FileTransferDevice.ChunkSize * 2 + 123];
            new Random(1).NextBytes(content);
            _instrument.Model.Files[(FileArea.Images, "a.jpg")] = content;
            var stream = new System.IO.MemoryStream();
            new FileTransferDevice(im, null).ReadFileFromDevice(FileArea.Images, "a.jpg", new System.IO.BinaryWriter(stream));
            Assert.Equal(content, stream.ToArray());
            // Reading a name that is absent from Model.Files surfaces as an IOException.
            Assert.Throws<System.IO.IOException>(() => new FileTransferDevice(im, null).ReadFileFromDevice(FileArea.Images, "missing", new System.IO.BinaryWriter(stream)));
        }

        [Fact]
        public void LinkLossGoesToLinkDownAndReconnects()
        {
            Assert.True(Connect().IsOk);
            _server.DropLinks(TimeSpan.FromSeconds(1));
            // After DropLinks the client must reach LinkDown within 5 s, then reconnect by itself
            // within 10 s.
            Assert.True(DriverHarness.WaitFor(() => _client.ConnectionState == XnpConnectionState.LinkDown, 5000));
            Assert.True(DriverHarness.WaitFor(() => _client.ConnectionState == XnpConnectionState.Connected, 10000));
            // A successful request shows the reconnected link is usable, not merely reported as
            // Connected.
            Assert.True(_client.SupervisorHandler.SendRequest(new GetInstrumentInfo_Request(), out GetInstrumentInfo_Response response).IsOk);
        }

        [Fact]
        public void DisconnectUnregisters()
        {
            Assert.True(Connect().IsOk);
            Assert.True(_client.Disconnect().IsOk);
            Assert.Equal(XnpConnectionState.Disconnected, _client.ConnectionState);
            // The instrument removes the client asynchronously, so this polls for up to 2 s
            // instead of asserting at once.
            Assert.True(DriverHarness.WaitFor(() => !_instrument.Model.Clients.ContainsKey("xnp test"), 2000));
        }
    }
}
