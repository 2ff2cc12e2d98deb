/*
 * Sets up traffic logging (function 12, interface 255) with seven fields: the filterDeviceType,
 * filterAddress and filterSerial values, a traceLogged flag, a TraceStream selector, a maximum
 * length and an enable flag. ToBinaryStream writes them in declaration order and ParseBinaryStream
 * reads them in the same order, so this sequence is the message layout and both methods must
 * change together. Six of the fields serialize themselves; only the TraceStream selector goes
 * through CalrivoSerializeRoot's enum helpers. The reply, TrafficLog_Response, has no payload.
 */
namespace Brimeto.Core.Supervisor
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;

    [Request()]
    internal class TrafficLog_Request : DeviceRequest<TrafficLog_Request>
    {
        /// <summary>
        /// Each field starts at a fresh default and the stream at TraceStream.None, so the request
        /// can be written before any property is set.
        /// </summary>
        public TrafficLog_Request()
        {
            this.filterDeviceType = new TU8();
            this.filterAddress = new TU16();
            this.filterSerial = new TU32();
            this.traceLogged = new TBool();
            this.trafficLogStream = TraceStream.None;
            this.maxlength = new TU32();
            this.enable = new TBool();
        }

        /// <summary>
        /// Arguments are stored in the order given; several share a type (two TU32, two TBool), so
        /// swapping maxlength with filterSerial or enable with traceLogged still compiles but
        /// changes the message.
        /// </summary>
        public TrafficLog_Request(TU8 filterDeviceType, TU16 filterAddress, TU32 filterSerial, TBool traceLogged, TraceStream trafficLogStream, TU32 maxlength, TBool enable)
        {
            this.filterDeviceType = filterDeviceType;
            this.filterAddress = filterAddress;
            this.filterSerial = filterSerial;
            this.traceLogged = traceLogged;
            this.trafficLogStream = trafficLogStream;
            this.maxlength = maxlength;
            this.enable = enable;
        }

        /// <summary>
        /// Fields appear in the same order in which they are written and read.
        /// </summary>
        private TU8 filterDeviceType;
        public TU8 FilterDeviceType { get { return this.filterDeviceType; } set { this.filterDeviceType = value; } }

        private TU16 filterAddress;
        public TU16 FilterAddress { get { return this.filterAddress; } set { this.filterAddress = value; } }

        private TU32 filterSerial;
        public TU32 FilterSerial { get { return this.filterSerial; } set { this.filterSerial = value; } }

        private TBool traceLogged;
        public TBool TraceLogged { get { return this.traceLogged; } set { this.traceLogged = value; } }

        private TraceStream trafficLogStream;
        public TraceStream TrafficLogStream { get { return this.trafficLogStream; } set { this.trafficLogStream = value; } }

        private TU32 maxlength;
        public TU32 Maxlength { get { return this.maxlength; } set { this.maxlength = value; } }

        private TBool enable;
        public TBool Enable { get { return this.enable; } set { this.enable = value; } }

        /// <summary>
        /// True when message is only for internal TPL use.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal { get { return false; } }

        public const byte Id = 12;
        /// <summary>
        /// Function Id for TrafficLog
        /// </summary>
        public override byte Func_Id { get { return 12; } }

        /// <summary>
        /// Function Name for TrafficLog
        /// </summary>
        public override string Func_Name { get { return "TrafficLog"; } }

        /// <summary>
        /// Function Interface Id for TrafficLog
        /// </summary>
        public override byte Func_InterfaceId { get { return 255; } }

        /// <summary>
        /// The request default timeout in x100ms
        /// </summary>
        public override TU16 DefaultTimeOut { get { return 3; } }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.filterDeviceType.ToBinaryStream(writer);

                this.filterAddress.ToBinaryStream(writer);

                this.filterSerial.ToBinaryStream(writer);

                this.traceLogged.ToBinaryStream(writer);

                // The enum is written through WriteEnum rather than a ToBinaryStream call, so its
                // wire width is set by CalrivoSerializeRoot.
                CalrivoSerializeRoot.WriteEnum<TraceStream>(this.trafficLogStream, writer);

                // maxlength comes after the enum, so a change in WriteEnum's width moves maxlength
                // and enable on the wire.
                this.maxlength.ToBinaryStream(writer);

                this.enable.ToBinaryStream(writer);
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {

                // Reads mirror the writes one for one; dropping or reordering a line would leave
                // each later field reading the wrong bytes.
                Globals.UnPack(reader, out this.filterDeviceType);

                Globals.UnPack(reader, out this.filterAddress);

                Globals.UnPack(reader, out this.filterSerial);

                Globals.UnPack(reader, out this.traceLogged);

                // Must use ReadEnum to match the WriteEnum above; reading this field through an
                // UnPack of a TU type could consume a different number of bytes.
                this.trafficLogStream = (TraceStream)CalrivoSerializeRoot.ReadEnum<TraceStream>(reader);

                Globals.UnPack(reader, out this.maxlength);

                Globals.UnPack(reader, out this.enable);


                // Reached only when all seven fields were read; an exception partway through
                // leaves the fields read so far already overwritten, sets Failed and is rethrown.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception ex)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }
}
