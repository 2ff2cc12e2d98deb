// STARTS: Function RegisterClient

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request message for function 100 on interface 1. Its payload is a client address, a client
    /// name and an access level, written and read in that fixed order so both ends agree on the
    /// byte layout.
    /// </summary>
    [Request]
    internal class RegisterClient_Request : DeviceRequest<RegisterClient_Request>
    {
        /// <summary>
        /// First field on the wire. It is serialized by its own ToBinaryStream and restored with
        /// Globals.UnPack.
        /// </summary>
        private Brimeto.Types.TU16 clientAddress;
        private Brimeto.Types.TStringA clientName;
        /// <summary>
        /// Last field on the wire. Unlike the two typed fields, it goes through the enum helpers of
        /// CalrivoSerializeRoot rather than a method of its own.
        /// </summary>
        private Brimeto.Core.CommonTypes.InstrumentAccessLevel accessLevel;


        /// <summary>
        /// Gives every field a value so that ToBinaryStream can run on a freshly built instance.
        /// The access level starts at Locked until a caller sets another one.
        /// </summary>
        public RegisterClient_Request()
        {
            this.clientAddress = new Brimeto.Types.TU16();
            this.clientName = new Brimeto.Types.TStringA();
            this.accessLevel = Brimeto.Core.CommonTypes.InstrumentAccessLevel.Locked;
        }

        /// <summary>
        /// Stores the three arguments as given, without any checks. They are sent unchanged when
        /// the request is serialized.
        /// </summary>
        public RegisterClient_Request(Brimeto.Types.TU16 clientAddress, Brimeto.Types.TStringA clientName, Brimeto.Core.CommonTypes.InstrumentAccessLevel accessLevel)
        {
            this.clientAddress = clientAddress;
            this.clientName = clientName;
            this.accessLevel = accessLevel;
        }

        /// <summary>
        /// Holds the same number as Func_Id and as the Id of RegisterClient_Response, so a change
        /// of function number has to be made in all of these places.
        /// </summary>
        public const byte Id = 100;

        public Brimeto.Types.TU16 ClientAddress
        {
            get { return this.clientAddress; }
            set { this.clientAddress = value; }
        }
        public Brimeto.Types.TStringA ClientName
        {
            get { return this.clientName; }
            set { this.clientName = value; }
        }
        public Brimeto.Core.CommonTypes.InstrumentAccessLevel AccessLevel
        {
            get { return this.accessLevel; }
            set { this.accessLevel = value; }
        }
        /// <summary>
        /// Reports this request as not internal. Only the UnregisterClient pair in this file
        /// returns true.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        /// <summary>
        /// Both this request and its response return 100, the same value as the Id constant above.
        /// </summary>
        public override byte Func_Id
        {
            get { return 100; }
        }
        public override string Func_Name
        {
            get { return "RegisterClient"; }
        }
        /// <summary>
        /// Every request and response in this file reports interface 1. Within that interface the
        /// function numbers 100, 104, 105, 106, 108, 109, 110, 111 and 115 are each used by exactly
        /// one pair.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        /// <summary>
        /// A default timeout of 2, in whatever unit the base type uses. The response returns the
        /// same value.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)2; }
        }

        /// <summary>
        /// Writes the address, then the name, then the access level. ParseBinaryStream must read in
        /// exactly this order, so adding or moving a field means changing both methods together.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.clientAddress.ToBinaryStream(writer);
                this.clientName.ToBinaryStream(writer);
                 CalrivoSerializeRoot.WriteEnum<Brimeto.Core.CommonTypes.InstrumentAccessLevel>(this.accessLevel, writer);
            }
            catch (Exception)
            {
                // The exception propagates unchanged. Any bytes already written for earlier fields
                // stay in the writer's stream.
                throw;
            }
        }

        /// <summary>
        /// Reads the three fields back in the order ToBinaryStream wrote them, then records the
        /// outcome in Parsed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    // Each UnPack replaces its field through the out parameter. If a later read
                    // throws, the fields already read keep their new values and the rest keep
                    // their old ones.
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU16>(reader, out this.clientAddress);
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>(reader, out this.clientName);
                // The value returned by ReadEnum is cast to InstrumentAccessLevel before it is
                // stored.
                this.accessLevel = (Brimeto.Core.CommonTypes.InstrumentAccessLevel)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.CommonTypes.InstrumentAccessLevel>(reader);

                // This is reached only after all three reads return, so Complete means the whole
                // payload was consumed in the layout above.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the instance as failed before rethrowing, so a caller that catches the
                // exception and then checks Parsed sees the failure.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 100. It carries the device's address, serial and name as TU16, TU32
    /// and TStringA values, in that order.
    /// </summary>
    [Response]
    internal class RegisterClient_Response : DeviceResponse<RegisterClient_Response>
    {
        private Brimeto.Types.TU16 deviceAddress;
        private Brimeto.Types.TU32 deviceSerial;
        private Brimeto.Types.TStringA deviceName;


        /// <summary>
        /// Starts each field at a new empty instance, so the response can be serialized before any
        /// values are filled in.
        /// </summary>
        public RegisterClient_Response()
        {
            this.deviceAddress = new Brimeto.Types.TU16();
            this.deviceSerial = new Brimeto.Types.TU32();
            this.deviceName = new Brimeto.Types.TStringA();
        }

        /// <summary>
        /// Stores the three values exactly as passed. They are written out in the order address,
        /// serial, name, whatever order the caller thinks of them in.
        /// </summary>
        public RegisterClient_Response(Brimeto.Types.TU16 deviceAddress, Brimeto.Types.TU32 deviceSerial, Brimeto.Types.TStringA deviceName)
        {
            this.deviceAddress = deviceAddress;
            this.deviceSerial = deviceSerial;
            this.deviceName = deviceName;
        }

        /// <summary>
        /// Equals Func_Id and the request's Id, both of which are 100.
        /// </summary>
        public const byte Id = 100;

        public Brimeto.Types.TU16 DeviceAddress
        {
            get { return this.deviceAddress; }
            set { this.deviceAddress = value; }
        }
        public Brimeto.Types.TU32 DeviceSerial
        {
            get { return this.deviceSerial; }
            set { this.deviceSerial = value; }
        }
        public Brimeto.Types.TStringA DeviceName
        {
            get { return this.deviceName; }
            set { this.deviceName = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 100; }
        }
        public override string Func_Name
        {
            get { return "RegisterClient"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        /// <summary>
        /// The same default timeout of 2 as the request.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)2; }
        }

        /// <summary>
        /// Writes the address, then the serial, then the name. No field here is an enum, so each
        /// one serializes itself.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.deviceAddress.ToBinaryStream(writer);
                this.deviceSerial.ToBinaryStream(writer);
                this.deviceName.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mirrors ToBinaryStream field for field: address, then serial, then name.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU16>(reader, out this.deviceAddress);
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.deviceSerial);
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>(reader, out this.deviceName);

                // Set only when all three UnPack calls have returned.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Records the failure first, then rethrows the same exception to the caller.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function RegisterClient

// STARTS: Function TraceSettings

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 104. Its payload is a trace mask, a trace channel and a trace stream
    /// selector, in that wire order; the matching response carries no data.
    /// </summary>
    [Request]
    internal class TraceSettings_Request : DeviceRequest<TraceSettings_Request>
    {
        private Brimeto.Types.TU32 traceMask;
        private Brimeto.Types.TU16 traceChannel;
        /// <summary>
        /// This enum is written and read through CalrivoSerializeRoot as the last item of the
        /// payload.
        /// </summary>
        private Brimeto.Core.CommonTypes.TraceStream traceStream;


        /// <summary>
        /// A parameterless instance gets new mask and channel values and a stream of None, which is
        /// what gets sent if nothing is assigned.
        /// </summary>
        public TraceSettings_Request()
        {
            this.traceMask = new Brimeto.Types.TU32();
            this.traceChannel = new Brimeto.Types.TU16();
            this.traceStream = Brimeto.Core.CommonTypes.TraceStream.None;
        }

        /// <summary>
        /// Stores the mask, channel and stream as given. Serialization uses them unchanged.
        /// </summary>
        public TraceSettings_Request(Brimeto.Types.TU32 traceMask, Brimeto.Types.TU16 traceChannel, Brimeto.Core.CommonTypes.TraceStream traceStream)
        {
            this.traceMask = traceMask;
            this.traceChannel = traceChannel;
            this.traceStream = traceStream;
        }

        /// <summary>
        /// Same number as Func_Id and as the Id of TraceSettings_Response.
        /// </summary>
        public const byte Id = 104;

        public Brimeto.Types.TU32 TraceMask
        {
            get { return this.traceMask; }
            set { this.traceMask = value; }
        }
        public Brimeto.Types.TU16 TraceChannel
        {
            get { return this.traceChannel; }
            set { this.traceChannel = value; }
        }
        public Brimeto.Core.CommonTypes.TraceStream TraceStream
        {
            get { return this.traceStream; }
            set { this.traceStream = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 104; }
        }
        public override string Func_Name
        {
            get { return "TraceSettings"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        /// <summary>
        /// A default timeout of 3, the same value the empty response reports.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// The wire order is mask, channel, then stream. ParseBinaryStream depends on this order,
        /// so both methods must change together.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.traceMask.ToBinaryStream(writer);
                this.traceChannel.ToBinaryStream(writer);
                 CalrivoSerializeRoot.WriteEnum<Brimeto.Core.CommonTypes.TraceStream>(this.traceStream, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the mask and channel with UnPack and the stream with ReadEnum, mirroring the write
        /// order.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.traceMask);
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU16>(reader, out this.traceChannel);
                // The stream selector is read last because it was written last. Reading it earlier
                // would shift every field after it.
                this.traceStream = (Brimeto.Core.CommonTypes.TraceStream)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.CommonTypes.TraceStream>(reader);

                // Complete is recorded only once the enum read has returned.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the request as failed before the exception continues up the stack.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 104. It has no fields, so only its identity properties and timeout
    /// carry information.
    /// </summary>
    [Response]
    internal class TraceSettings_Response : DeviceResponse<TraceSettings_Response>
    {


        /// <summary>
        /// There are no fields to initialize.
        /// </summary>
        public TraceSettings_Response()
        {
        }

        /// <summary>
        /// Matches Func_Id and the request's Id of 104.
        /// </summary>
        public const byte Id = 104;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 104; }
        }
        public override string Func_Name
        {
            get { return "TraceSettings"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// Writes nothing, because the reply has no fields and so its serialized payload is empty.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Consumes no bytes from the reader and marks the response Complete at once. Any bytes
        /// that follow are left in the stream for the caller.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function TraceSettings

// STARTS: Function UnregisterClient

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 105. It carries the client address and name, the same two leading
    /// fields as RegisterClient_Request but without an access level.
    /// </summary>
    [Request]
    internal class UnregisterClient_Request : DeviceRequest<UnregisterClient_Request>
    {
        private Brimeto.Types.TU16 clientAddress;
        private Brimeto.Types.TStringA clientName;


        /// <summary>
        /// Starts both fields at new empty instances, so the request can be written before it is
        /// filled in.
        /// </summary>
        public UnregisterClient_Request()
        {
            this.clientAddress = new Brimeto.Types.TU16();
            this.clientName = new Brimeto.Types.TStringA();
        }

        public UnregisterClient_Request(Brimeto.Types.TU16 clientAddress, Brimeto.Types.TStringA clientName)
        {
            this.clientAddress = clientAddress;
            this.clientName = clientName;
        }

        /// <summary>
        /// Same value as Func_Id and as the Id of UnregisterClient_Response.
        /// </summary>
        public const byte Id = 105;

        public Brimeto.Types.TU16 ClientAddress
        {
            get { return this.clientAddress; }
            set { this.clientAddress = value; }
        }
        public Brimeto.Types.TStringA ClientName
        {
            get { return this.clientName; }
            set { this.clientName = value; }
        }
        /// <summary>
        /// Returns true both here and in the matching response. Every other class in this file
        /// returns false.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return true; }
        }
        public override byte Func_Id
        {
            get { return 105; }
        }
        public override string Func_Name
        {
            get { return "UnregisterClient"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        /// <summary>
        /// A default timeout of 2, the same as RegisterClient uses.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)2; }
        }

        /// <summary>
        /// Writes the address, then the name. These bytes have the same layout as the first two
        /// fields of RegisterClient_Request.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.clientAddress.ToBinaryStream(writer);
                this.clientName.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the address and then the name, matching the write order exactly.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU16>(reader, out this.clientAddress);
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TStringA>(reader, out this.clientName);

                // Reached only when both UnPack calls succeed.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the request as failed, then rethrows so the caller still sees the
                // exception.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Empty response for function 105. Like its request, it reports IsInternal as true.
    /// </summary>
    [Response]
    internal class UnregisterClient_Response : DeviceResponse<UnregisterClient_Response>
    {


        public UnregisterClient_Response()
        {
        }

        public const byte Id = 105;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            // Agrees with the request's IsInternal value, so both halves of the pair are flagged
            // the same way.
            get { return true; }
        }
        public override byte Func_Id
        {
            get { return 105; }
        }
        public override string Func_Name
        {
            get { return "UnregisterClient"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)2; }
        }

        /// <summary>
        /// There is no payload, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Leaves the reader untouched and reports Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function UnregisterClient

// STARTS: Function SetPowerState

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 106. Its only payload is a DevicePowerState value, written through the
    /// enum helper.
    /// </summary>
    [Request]
    internal class SetPowerState_Request : DeviceRequest<SetPowerState_Request>
    {
        /// <summary>
        /// The type is referenced without a namespace prefix, while its None member is qualified as
        /// Brimeto.Core.XnpInternal.DevicePowerState in the constructor.
        /// </summary>
        private DevicePowerState devicePowerState;


        /// <summary>
        /// Starts at DevicePowerState.None, which is the value sent if the caller never sets one.
        /// </summary>
        public SetPowerState_Request()
        {
            this.devicePowerState = Brimeto.Core.XnpInternal.DevicePowerState.None;
        }

        public SetPowerState_Request(DevicePowerState devicePowerState)
        {
            this.devicePowerState = devicePowerState;
        }

        /// <summary>
        /// Equals Func_Id, which is 106.
        /// </summary>
        public const byte Id = 106;

        public DevicePowerState DevicePowerState
        {
            get { return this.devicePowerState; }
            set { this.devicePowerState = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 106; }
        }
        public override string Func_Name
        {
            get { return "SetPowerState"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        /// <summary>
        /// A default timeout of 30, the largest in this file; every other pair uses 2 or 3.
        /// </summary>
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)30; }
        }

        /// <summary>
        /// The payload is a single enum value. Its size on the wire is decided by
        /// CalrivoSerializeRoot.WriteEnum.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                 CalrivoSerializeRoot.WriteEnum<DevicePowerState>(this.devicePowerState, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the single enum with ReadEnum and casts the result back to DevicePowerState.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    this.devicePowerState = (DevicePowerState)CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);

                // Complete once the only field has been read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the request as failed, then rethrows.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 106. It has the same single-enum layout as the request, so the same
    /// bytes parse into either class.
    /// </summary>
    [Response]
    internal class SetPowerState_Response : DeviceResponse<SetPowerState_Response>
    {
        private DevicePowerState devicePowerState;


        /// <summary>
        /// Starts at None, so an unparsed response reports that state.
        /// </summary>
        public SetPowerState_Response()
        {
            this.devicePowerState = Brimeto.Core.XnpInternal.DevicePowerState.None;
        }

        /// <summary>
        /// Stores the given state as it is. ToBinaryStream writes it back out unchanged.
        /// </summary>
        public SetPowerState_Response(DevicePowerState devicePowerState)
        {
            this.devicePowerState = devicePowerState;
        }

        public const byte Id = 106;

        public DevicePowerState DevicePowerState
        {
            get { return this.devicePowerState; }
            set { this.devicePowerState = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 106; }
        }
        public override string Func_Name
        {
            get { return "SetPowerState"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            // The same timeout of 30 as the request.
            get { return (Brimeto.Types.TU16)30; }
        }

        /// <summary>
        /// Writes the state exactly as the request does.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                 CalrivoSerializeRoot.WriteEnum<DevicePowerState>(this.devicePowerState, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads one enum value and casts it, with the same layout as SetPowerState_Request.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    this.devicePowerState = (DevicePowerState)CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);

                // Complete after the single read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the exception leaves.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function SetPowerState

// STARTS: Function GetPowerState

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 108 with an empty payload. The state itself comes back in
    /// GetPowerState_Response.
    /// </summary>
    [Request]
    internal class GetPowerState_Request : DeviceRequest<GetPowerState_Request>
    {


        /// <summary>
        /// There is nothing to set, because the request has no fields.
        /// </summary>
        public GetPowerState_Request()
        {
        }

        public const byte Id = 108;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 108; }
        }
        public override string Func_Name
        {
            get { return "GetPowerState"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// Writes nothing, since the request carries no parameters.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads no bytes and marks the request Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 108. It carries one DevicePowerState, with the same layout as both
    /// classes of the SetPowerState pair.
    /// </summary>
    [Response]
    internal class GetPowerState_Response : DeviceResponse<GetPowerState_Response>
    {
        private DevicePowerState devicePowerState;


        /// <summary>
        /// Holds None until ParseBinaryStream or a caller replaces it.
        /// </summary>
        public GetPowerState_Response()
        {
            this.devicePowerState = Brimeto.Core.XnpInternal.DevicePowerState.None;
        }

        public GetPowerState_Response(DevicePowerState devicePowerState)
        {
            this.devicePowerState = devicePowerState;
        }

        /// <summary>
        /// Matches Func_Id and the request's Id of 108.
        /// </summary>
        public const byte Id = 108;

        public DevicePowerState DevicePowerState
        {
            get { return this.devicePowerState; }
            set { this.devicePowerState = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 108; }
        }
        public override string Func_Name
        {
            get { return "GetPowerState"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// Writes the state through WriteEnum. This is the only data in the reply.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                 CalrivoSerializeRoot.WriteEnum<DevicePowerState>(this.devicePowerState, writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the enum and casts it to DevicePowerState, which replaces the None default.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    this.devicePowerState = (DevicePowerState)CalrivoSerializeRoot.ReadEnum<DevicePowerState>(reader);

                // Complete once the state has been read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the response as failed and rethrows to the caller.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function GetPowerState

// STARTS: Function SetSyncTime

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 109. Its payload is a sync mode, a TSyncTime and a capture timeout, in
    /// that order; the matching response is empty.
    /// </summary>
    [Request]
    internal class SetSyncTime_Request : DeviceRequest<SetSyncTime_Request>
    {
        /// <summary>
        /// This is the only request in this file whose payload starts with an enum, so it is the
        /// first thing written.
        /// </summary>
        private SyncMode syncMode;
        private Brimeto.Core.CommonTypes.TSyncTime time;
        private Brimeto.Types.TU32 captureTimeout;


        /// <summary>
        /// The sync mode starts at the enum's zero value through an explicit cast rather than a
        /// named member. The time and timeout fields get new instances.
        /// </summary>
        public SetSyncTime_Request()
        {
            this.syncMode = (SyncMode)0;
            this.time = new Brimeto.Core.CommonTypes.TSyncTime();
            this.captureTimeout = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Stores all three values unchanged. No check ties the capture timeout to the mode.
        /// </summary>
        public SetSyncTime_Request(SyncMode syncMode, Brimeto.Core.CommonTypes.TSyncTime time, Brimeto.Types.TU32 captureTimeout)
        {
            this.syncMode = syncMode;
            this.time = time;
            this.captureTimeout = captureTimeout;
        }

        /// <summary>
        /// Same number as Func_Id, which is 109.
        /// </summary>
        public const byte Id = 109;

        public SyncMode SyncMode
        {
            get { return this.syncMode; }
            set { this.syncMode = value; }
        }
        public Brimeto.Core.CommonTypes.TSyncTime Time
        {
            get { return this.time; }
            set { this.time = value; }
        }
        public Brimeto.Types.TU32 CaptureTimeout
        {
            get { return this.captureTimeout; }
            set { this.captureTimeout = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 109; }
        }
        public override string Func_Name
        {
            get { return "SetSyncTime"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// Writes the enum first, then the time, then the capture timeout. The parser reads the
        /// same sequence, so the order is fixed.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                 CalrivoSerializeRoot.WriteEnum<SyncMode>(this.syncMode, writer);
                this.time.ToBinaryStream(writer);
                this.captureTimeout.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses ReadEnum for the mode and UnPack for the two typed fields, in the order they were
        /// written.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Read first because it was written first. Moving this line would misalign every
                // field after it.
                this.syncMode = (SyncMode)CalrivoSerializeRoot.ReadEnum<SyncMode>(reader);
                    Brimeto.Types.Globals.UnPack<Brimeto.Core.CommonTypes.TSyncTime>(reader, out this.time);
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.captureTimeout);

                // Complete only when the mode, time and timeout have all been read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the request as failed and rethrows.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 109. It has no payload, so it only confirms the function number.
    /// </summary>
    [Response]
    internal class SetSyncTime_Response : DeviceResponse<SetSyncTime_Response>
    {


        public SetSyncTime_Response()
        {
        }

        public const byte Id = 109;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 109; }
        }
        public override string Func_Name
        {
            get { return "SetSyncTime"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// There is no payload to write.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads nothing and marks the response Complete at once.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function SetSyncTime

// STARTS: Function SyncClockAvailable

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 110. Its one field is a TBool flag.
    /// </summary>
    [Request]
    internal class SyncClockAvailable_Request : DeviceRequest<SyncClockAvailable_Request>
    {
        private Brimeto.Types.TBool available;


        /// <summary>
        /// Starts the flag at a new TBool instance, which is what gets sent if nothing is assigned.
        /// </summary>
        public SyncClockAvailable_Request()
        {
            this.available = new Brimeto.Types.TBool();
        }

        /// <summary>
        /// Stores the flag as passed.
        /// </summary>
        public SyncClockAvailable_Request(Brimeto.Types.TBool available)
        {
            this.available = available;
        }

        /// <summary>
        /// Equals Func_Id, which is 110.
        /// </summary>
        public const byte Id = 110;

        public Brimeto.Types.TBool Available
        {
            get { return this.available; }
            set { this.available = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 110; }
        }
        public override string Func_Name
        {
            get { return "SyncClockAvailable"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// The flag is the entire payload, and its byte layout comes from TBool's own
        /// ToBinaryStream.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.available.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Restores the flag through UnPack, the only read performed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TBool>(reader, out this.available);

                // Complete once the flag has been read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is recorded before the exception is rethrown.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 110. It has no fields and no payload.
    /// </summary>
    [Response]
    internal class SyncClockAvailable_Response : DeviceResponse<SyncClockAvailable_Response>
    {


        public SyncClockAvailable_Response()
        {
        }

        public const byte Id = 110;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 110; }
        }
        public override string Func_Name
        {
            get { return "SyncClockAvailable"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// Writes nothing.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Consumes nothing from the reader and reports Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function SyncClockAvailable

// STARTS: Function GetCapabilities

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 111 with no payload. It is marked Obsolete, so the compiler warns
    /// wherever the type is used.
    /// </summary>
    [Request, Obsolete]
    internal class GetCapabilities_Request : DeviceRequest<GetCapabilities_Request>
    {


        /// <summary>
        /// There are no fields to set.
        /// </summary>
        public GetCapabilities_Request()
        {
        }

        public const byte Id = 111;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 111; }
        }
        public override string Func_Name
        {
            get { return "GetCapabilities"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)2; }
        }

        /// <summary>
        /// The request has no parameters, so nothing is written.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads no bytes and marks the request Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 111, also marked Obsolete. It carries a single TArray of Capability
    /// values.
    /// </summary>
    [Response, Obsolete]
    internal class GetCapabilities_Response : DeviceResponse<GetCapabilities_Response>
    {
        /// <summary>
        /// Stored as a TArray, which serializes itself. The public property exposes it as a plain
        /// array.
        /// </summary>
        private Brimeto.Types.TArray<Brimeto.Core.CommonTypes.Capability> capabilityArray;


        /// <summary>
        /// Starts with a new TArray, so serializing an unfilled response writes whatever TArray
        /// writes for a fresh instance.
        /// </summary>
        public GetCapabilities_Response()
        {
            this.capabilityArray = new Brimeto.Types.TArray<Brimeto.Core.CommonTypes.Capability>();
        }

        /// <summary>
        /// Keeps the given TArray as the payload.
        /// </summary>
        public GetCapabilities_Response(Brimeto.Types.TArray<Brimeto.Core.CommonTypes.Capability> capabilityArray)
        {
            this.capabilityArray = capabilityArray;
        }

        public const byte Id = 111;

        /// <summary>
        /// The getter and setter convert between TArray of Capability and Capability[] through
        /// explicit casts. Each get runs the conversion again instead of returning a stored array.
        /// </summary>
        public Brimeto.Core.CommonTypes.Capability[] CapabilityArray
        {
            get { return (Brimeto.Core.CommonTypes.Capability[])this.capabilityArray; }
            set { this.capabilityArray = (Brimeto.Types.TArray<Brimeto.Core.CommonTypes.Capability>)value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 111; }
        }
        public override string Func_Name
        {
            get { return "GetCapabilities"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            // A default timeout of 2, the same as the request.
            get { return (Brimeto.Types.TU16)2; }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The array writes itself, so its element layout and any length marker come from
                // TArray's own ToBinaryStream.
                this.capabilityArray.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    // UnPack is called with the full TArray of Capability type, so the matching
                    // TArray reading logic restores the array.
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TArray<Brimeto.Core.CommonTypes.Capability>>(reader, out this.capabilityArray);

                // Complete once the array has been read.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the response as failed, then rethrows.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function GetCapabilities

// STARTS: Function VerifySyncTime

namespace Brimeto.Core.XnpInternal
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using Brimeto.Types.Devices;
    using Brimeto.Core.CommonTypes;
    using Brimeto.Types;

    /// <summary>
    /// Request for function 115. It carries only a capture timeout, the same TU32 field that ends
    /// the payload of SetSyncTime_Request.
    /// </summary>
    [Request]
    internal class VerifySyncTime_Request : DeviceRequest<VerifySyncTime_Request>
    {
        private Brimeto.Types.TU32 captureTimeout;


        /// <summary>
        /// Starts the timeout at a new TU32 instance.
        /// </summary>
        public VerifySyncTime_Request()
        {
            this.captureTimeout = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Stores the given timeout unchanged.
        /// </summary>
        public VerifySyncTime_Request(Brimeto.Types.TU32 captureTimeout)
        {
            this.captureTimeout = captureTimeout;
        }

        /// <summary>
        /// Same value as Func_Id, which is 115.
        /// </summary>
        public const byte Id = 115;

        public Brimeto.Types.TU32 CaptureTimeout
        {
            get { return this.captureTimeout; }
            set { this.captureTimeout = value; }
        }
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 115; }
        }
        public override string Func_Name
        {
            get { return "VerifySyncTime"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// The timeout is the whole payload.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                this.captureTimeout.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the single TU32 with UnPack.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                    Brimeto.Types.Globals.UnPack<Brimeto.Types.TU32>(reader, out this.captureTimeout);

                // Complete after the one read returns.
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is set, then the exception continues to the caller.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Response for function 115. It has no payload.
    /// </summary>
    [Response]
    internal class VerifySyncTime_Response : DeviceResponse<VerifySyncTime_Response>
    {


        public VerifySyncTime_Response()
        {
        }

        public const byte Id = 115;


        [DefaultValue(false)]
        public override bool IsInternal
        {
            get { return false; }
        }
        public override byte Func_Id
        {
            get { return 115; }
        }
        public override string Func_Name
        {
            get { return "VerifySyncTime"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 1; }
        }
        public override Brimeto.Types.TU16 DefaultTimeOut
        {
            get { return (Brimeto.Types.TU16)3; }
        }

        /// <summary>
        /// Writes nothing for the empty reply.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Leaves the reader where it is and reports Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (Exception)
            {
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                throw;
            }
        }
    }
}

// ENDS: Function VerifySyncTime
