/*
 * Checks the binary wire format of the Brimeto.Types messages and scalar wrappers by writing
 * values to a MemoryStream and parsing them back. Write and Read form the shared round trip, and
 * Read also asserts that parsing used up every byte. The facts cover exact byte layouts, a
 * truncated input leaving the Parsed status at Failed, value equality of the wrappers, and a
 * reflection pass that round-trips every message class built with its parameterless constructor.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.Core.CommonTypes;
using Brimeto.Core.Supervisor;
using Brimeto.Types;
using Brimeto.Types.Devices;
using Xunit;

namespace Brimeto.Tests
{
    /// <summary>
    /// The wire format of Brimeto.Types, through the project's own messages.
    /// </summary>
    public class TypesTests
    {
        /// <summary>
        /// Serialises one value on its own and returns the bytes written.
        /// </summary>
        private static byte[] Write(ICalrivoTypeSerialize value)
        {
            var stream = new MemoryStream();
            value.ToBinaryStream(new BinaryWriter(stream));
            return stream.ToArray();
        }

        /// <summary>
        /// Parses a value from the bytes. The position check fails the test if the parser stops
        /// early, so any fields left unread or any length prefix that is too short shows up here.
        /// </summary>
        private static T Read<T>(byte[] bytes) where T : ICalrivoTypeSerialize, new()
        {
            var reader = new BinaryReader(new MemoryStream(bytes));
            T value;
            reader.UnPack(out value);
            Assert.Equal(bytes.Length, reader.BaseStream.Position);
            return value;
        }

        [Fact]
        public void MessagesRoundTripScalarsStringsBlobEnumAndArray()
        {
            // The instrument name holds non-ASCII characters, so a string encoding that is not
            // byte-exact would change it on the way back.
            var info = new GetInstrumentInfo_Response("1.2.3", "Station \u00e9\u4e2d", "SX12", 123, 45678);
            var back = Read<GetInstrumentInfo_Response>(Write(info));
            Assert.True(back.ParsedOk);
            Assert.Equal("1.2.3", (string)back.FirmwareVersion);
            Assert.Equal("Station \u00e9\u4e2d", (string)back.InstrumentName);
            Assert.Equal(45678u, (uint)back.SerialNumber);

            // One CapabilityV2 sits next to a default-built one. The equality check at the end
            // compares the whole struct, nested array and device instance included, not just the
            // two fields checked before it.
            var cap = new CapabilityV2(CapabilityType.Functional, 7016, CapabilityStatus.Ok, CapabilityStatus.NotOk, CapabilityStatus.Na,
                "Servo", "r2", "S1", new TArray<TU16>(new TU16[] { 1, 2 }), new DeviceInstance());
            var caps = new GetCapabilitiesEx_Response(new TArray<CapabilityV2>(new[] { cap, new CapabilityV2() }));
            var capsBack = Read<GetCapabilitiesEx_Response>(Write(caps));
            Assert.Equal(2, capsBack.Caps.Length);
            Assert.Equal(CapabilityType.Functional, capsBack.Caps[0].Type);
            Assert.Equal(CapabilityStatus.Ok, capsBack.Caps[0].Valid);
            Assert.Equal(cap, capsBack.Caps[0]);

            // The blob holds both 0 and 255, so the boundary byte values have to come back
            // unchanged.
            var trace = new Trace_Event(new TraceHeader(), new TBlob(new byte[] { 0, 1, 255 }));
            var traceBytes = Write(trace);
            var traceBack = Read<Trace_Event>(traceBytes);
            Assert.Equal(new byte[] { 0, 1, 255 }, traceBack.TraceData.Data);
        }

        [Fact]
        public void ScalarsAreLittleEndianAtNaturalWidthAndEnumsAtTheirUnderlyingWidth()
        {
            // Little-endian order means 0x1234 is written as 34 12. The string is a four-byte
            // little-endian length (2) followed by its bytes.
            Assert.Equal(new byte[] { 0x34, 0x12 }, Write(new TU16(0x1234)));
            Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12 }, Write(new TU32(0x12345678)));
            Assert.Equal(new byte[] { 1 }, Write(new TBool(true)));
            Assert.Equal(new byte[] { 2, 0, 0, 0, (byte)'o', (byte)'k' }, Write(new TStringA("ok")));

            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            // The expected bytes show the two enums at different widths: CapabilityStatus.NotOk is
            // the single byte 2, and CapabilityType.Option is the four bytes 3 0 0 0.
            CalrivoSerializeRoot.WriteEnum<CapabilityStatus>(CapabilityStatus.NotOk, writer);
            CalrivoSerializeRoot.WriteEnum(CapabilityType.Option, writer);
            Assert.Equal(new byte[] { 2, 3, 0, 0, 0 }, stream.ToArray());
            var reader = new BinaryReader(new MemoryStream(stream.ToArray()));
            Assert.Equal(CapabilityStatus.NotOk, (CapabilityStatus)CalrivoSerializeRoot.ReadEnum<CapabilityStatus>(reader));
            Assert.Equal(CapabilityType.Option, (CapabilityType)CalrivoSerializeRoot.ReadEnum<CapabilityType>(reader));
        }

        [Fact]
        public void TruncatedStreamLeavesParsedAtFailed()
        {
            var bytes = Write(new GetInstrumentInfo_Response("1.2.3", "Name", "Model", 1, 2));
            var message = new GetInstrumentInfo_Response();
            // The stream leaves out the last byte but still claims the full length minus one, so
            // the parse runs out of data partway through.
            Assert.ThrowsAny<Exception>(() => message.ParseBinaryStream(new BinaryReader(new MemoryStream(bytes, 0, bytes.Length - 1)), bytes.Length - 1));
            Assert.Equal(ParsedStatus.Failed, message.Parsed);

            var text = new TStringA();
            // The length prefix says 5 bytes but only one follows, so reading the text hits the
            // end of the stream.
            Assert.Throws<EndOfStreamException>(() => text.ParseBinaryStream(new BinaryReader(new MemoryStream(new byte[] { 5, 0, 0, 0, 65 }))));
            Assert.Equal(ParsedStatus.Failed, text.Parsed);
            // A wrapper that was built and never parsed does not report ParsedOk.
            Assert.False(new TU32().ParsedOk);
        }

        [Fact]
        public void ScalarsCompareByValue()
        {
            TU8 interfaceId = new TU8(255);
            Assert.True(interfaceId == (TU8)(byte)255);
            Assert.False(interfaceId != new TU8(255));
            Assert.True(new TU16(3) != 0);
            Assert.True(new TStringA("a") == "a");
            TStringA none = null;
            Assert.True(none == null);
            // Wrappers of different types are not equal even when they hold the same number.
            Assert.False(new TU16(3).Equals(new TU32(3)));
            Assert.Equal(new TBlob(new byte[] { 1, 2 }), new TBlob(new byte[] { 1, 2 }));
            Assert.Equal(new TArray<TU16>(new TU16[] { 1, 2 }), new TArray<TU16>(new TU16[] { 1, 2 }));
        }

        /// <summary>
        /// The XNP wrapper creates every message class when it loads the protocol; each must be
        /// constructible and serialise at its defaults.
        /// </summary>
        [Fact]
        public void EveryMessageClassRoundTripsAtItsDefaults()
        {
            // Collects every class in the assembly marked as a request, a response or a device
            // event.
            var types = typeof(DeviceFuncBase).Assembly.GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(RequestAttribute), false).Length > 0
                    || t.GetCustomAttributes(typeof(ResponseAttribute), false).Length > 0
                    || t.GetCustomAttributes(typeof(DeviceEventAttribute), false).Length > 0)
                .ToList();
            // The lower bound stops the test from passing trivially if the attribute filter
            // matches nothing.
            Assert.True(types.Count > 900);
            foreach (var type in types)
            {
                // Each class needs a public parameterless constructor, or CreateInstance throws
                // here.
                var message = (DeviceFuncBase)Activator.CreateInstance(type);
                var bytes = Write(message);
                var back = (DeviceFuncBase)Activator.CreateInstance(type);
                back.ParseBinaryStream(new BinaryReader(new MemoryStream(bytes)), bytes.Length);
                Assert.True(back.ParsedOk, type.FullName);
                // Writing the parsed copy again must give the same bytes, so parse and write agree
                // field by field.
                Assert.Equal(bytes, Write(back));
            }
        }
    }
}
