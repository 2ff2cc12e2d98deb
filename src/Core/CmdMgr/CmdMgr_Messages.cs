namespace Brimeto.Core.CmdMgr
{
    /// <summary>
    /// Device-to-client notice that a command has finished. Its wire layout is the command id
    /// followed by the status, and ParseBinaryStream must read the fields in that same order.
    /// </summary>
    [Brimeto.Types.DeviceEvent]
    internal class CommandCompleted_Event : Brimeto.Types.Devices.DeviceEventFromServer<CommandCompleted_Event>
    {
        /// <summary>
        /// Written first on the wire. It lets the receiver tie this notice to the command named in
        /// the earlier open request.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>
        /// Encoded after the command id through the shared enum helper. Its width on the wire is
        /// set by that helper, not by this class.
        /// </summary>
        QueryStatus status;
        /// <summary>The message Id for the CommandCompleted_Event message.</summary>
        public const byte Id = 0x02;

        /// <summary>
        /// Class constructor
        /// </summary>
        public CommandCompleted_Event()
        {
            // A fresh value rather than null, so ToBinaryStream on a default-built event can call
            // into the field without a null check.
            commandId = new Brimeto.Types.TU32();
            // QueryStatus.None is the starting value until a constructor argument or a parse sets
            // a real status.
            status = QueryStatus.None;
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public CommandCompleted_Event(Brimeto.Types.TU32 @commandId, QueryStatus @status)
        {
            // Stores the caller's values as given. Nothing here checks them, so a null reference
            // is only found when the message is packed.
            this.commandId = @commandId;
            this.status = @status;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // Returns the stored field itself. Whether a caller's change reaches this message
            // depends on how TU32 is defined.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Accessor for Status
        /// </summary>
        public QueryStatus Status
        {
            // Holds the last value set or parsed. After a failed parse it may keep the value from
            // before the failure.
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Returns the Id for the CommandCompleted_Event message.
        /// </summary>

        public override byte Func_Id { get { return 0x02; } }
        /// <summary>
        /// Returns the IsInternal value for the CommandCompleted_Event message.
        /// </summary>

        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        /// <summary>
        /// Returns the Function name for the CommandCompleted_Event message.
        /// </summary>

        public override string Func_Name { get { return "CommandCompleted"; } }
        /// <summary>
        /// Returns the Interface Id for the CommandCompleted_Event message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // A bare throw keeps the original stack trace, so a stream error surfaces unchanged to
            // whoever asked for the packing.
            try
            {
                // Field order is the wire contract: the command id first, then the status.
                // Swapping these lines breaks every peer that reads this message.
                this.commandId.ToBinaryStream(writer);
                // The boxed status passes through the shared enum writer. ReadEnum in
                // ParseBinaryStream must use the same QueryStatus type so the widths match.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<QueryStatus>((object)status, writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Fields are read in the exact order ToBinaryStream writes them. A short stream throws
            // partway through and leaves the earlier fields already overwritten.
            try
            {
                // Reads the command id first, mirroring the first write in ToBinaryStream.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // ReadEnum returns an object, so the cast to QueryStatus is needed. A value
                // outside the enum still casts and is not rejected here.
                this.status = (QueryStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<QueryStatus>(reader);
                // Set only after every field has been read, so Complete means the whole layout was
                // consumed.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks the message as unusable before rethrowing, so code that checks Parsed does
                // not trust fields that were only partly filled.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows so the caller still sees the underlying read error after Parsed is set.
                throw;
            }
        }
    }

    /// <summary>
    /// Client-to-device notice carrying only a command id. Its Id 0x01 is the same as
    /// OpenCommand's, but the event and request attributes keep the two apart within interface
    /// 0xFB.
    /// </summary>
    [Brimeto.Types.ClientEvent]
    internal class IssueComplete_Event : Brimeto.Types.Devices.DeviceEventFromClient<IssueComplete_Event>
    {
        /// <summary>
        /// The only field, so the whole payload of this event is one TU32.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>The message Id for the IssueComplete_Event message.</summary>
        public const byte Id = 0x01;

        /// <summary>
        /// Class constructor
        /// </summary>
        public IssueComplete_Event()
        {
            // Non-null default, so packing an event built with the parameterless constructor still
            // works.
            commandId = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public IssueComplete_Event(Brimeto.Types.TU32 @commandId)
        {
            // Stored as given, with no check.
            this.commandId = @commandId;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // Exposes the single field that makes up the whole wire payload.
            get { return this.commandId; }
            set { this.commandId = value; }
        }

        /// <summary>
        /// Returns the Id for the IssueComplete_Event message.
        /// </summary>

        public override byte Func_Id { get { return 0x01; } }
        /// <summary>
        /// Returns the IsInternal value for the IssueComplete_Event message.
        /// </summary>

        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        /// <summary>
        /// Returns the Function name for the IssueComplete_Event message.
        /// </summary>

        public override string Func_Name { get { return "IssueComplete"; } }
        /// <summary>
        /// Returns the Interface Id for the IssueComplete_Event message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern as the other messages, so every failure propagates
            // unchanged.
            try
            {
                // The single TU32 is the entire wire body, and the parse side reads exactly one
                // TU32 back.
                this.commandId.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads the one field the writer emits. Any extra bytes in the stream are left unread.
            try
            {
                // Must match the single write in ToBinaryStream.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // Complete is set only after the command id has been read successfully.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Failed lets callers tell a truncated stream from a good parse before the
                // exception reaches them.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // The exception still reaches the caller after the message is marked Failed.
                throw;
            }
        }
    }

    /// <summary>
    /// Client request that opens a command on the device. Its wire layout is command id, then
    /// flags, then payload, and the response echoes the command id.
    /// </summary>
    [Brimeto.Types.Request]
    internal class OpenCommand_Request : Brimeto.Types.Devices.DeviceRequest<OpenCommand_Request>
    {
        /// <summary>
        /// First on the wire. It identifies the command that later close or query requests refer
        /// to.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>
        /// A 32-bit flags word, sent second.
        /// </summary>
        Brimeto.Types.TU32 flags;
        /// <summary>
        /// Sent last, so any variable-length encoding in Payload does not shift where the fixed
        /// fields sit.
        /// </summary>
        Payload payload;
        /// <summary>The message Id for the OpenCommand_Request message.</summary>
        public const byte Id = 0x01;

        /// <summary>
        /// Class constructor
        /// </summary>
        public OpenCommand_Request()
        {
            // Every field gets a non-null default so an empty request can still be packed.
            commandId = new Brimeto.Types.TU32();
            // Flags start at the TU32 default value.
            flags = new Brimeto.Types.TU32();
            // An empty Payload rather than null, so ToBinaryStream needs no null check.
            payload = new Payload();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public OpenCommand_Request(Brimeto.Types.TU32 @commandId, Brimeto.Types.TU32 @flags, Payload @payload)
        {
            // No argument is validated. A null payload is only found when ToBinaryStream runs.
            this.commandId = @commandId;
            this.flags = @flags;
            this.payload = @payload;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // Returns the field directly, with no copy made in this class.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Accessor for Flags
        /// </summary>
        public Brimeto.Types.TU32 Flags
        {
            // The flags are passed through with no masking or checks.
            get { return this.flags; }
            set { this.flags = value; }
        }
        /// <summary>
        /// Accessor for Payload
        /// </summary>
        public Payload Payload
        {
            // Payload is a reference held by this message, and nothing here guards its contents
            // against change before packing.
            get { return this.payload; }
            set { this.payload = value; }
        }
        /// <summary>
        /// Returns the IsInternal value for the OpenCommand_Request message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the OpenCommand_Request message.
        /// </summary>

        public override byte Func_Id { get { return 0x01; } }
        /// <summary>
        /// Returns the Function name for the OpenCommand_Request message.
        /// </summary>

        public override string Func_Name { get { return "OpenCommand"; } }
        /// <summary>
        /// Returns the Interface Id for the OpenCommand_Request message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Returns the Default Timeout for the OpenCommand_Request message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)3); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The rethrow keeps failures unchanged for the sender.
            try
            {
                // The command id goes first. The response and later messages match on this value.
                this.commandId.ToBinaryStream(writer);
                // Flags come second, so the parser must read them before the payload.
                this.flags.ToBinaryStream(writer);
                // Payload comes last. Putting a variable-length field anywhere else would move the
                // fixed-size fields.
                this.payload.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads in the same three-step order that ToBinaryStream writes.
            try
            {
                // The first field read must be the command id.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // Flags are read second, matching the write order.
                Brimeto.Types.Globals.UnPack(reader, out this.flags);
                // The payload is read last and takes what remains of its own encoding.
                Brimeto.Types.Globals.UnPack(reader, out this.payload);
                // Complete only after all three fields have been read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks a partial read, since the earlier fields may already hold new values.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows so the transport layer sees the read failure.
                throw;
            }
        }
    }

    /// <summary>
    /// Device reply to OpenCommand. It has the same Id and interface as the request, and the
    /// Response attribute tells the two apart.
    /// </summary>
    [Brimeto.Types.Response]
    internal class OpenCommand_Response : Brimeto.Types.Devices.DeviceResponse<OpenCommand_Response>
    {
        /// <summary>
        /// Echoes the command id so the reply can be matched to its request.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>The message Id for the OpenCommand_Response message.</summary>
        public const byte Id = 0x01;

        /// <summary>
        /// Class constructor
        /// </summary>
        public OpenCommand_Response()
        {
            // A non-null default so a default-built reply can be packed.
            commandId = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public OpenCommand_Response(Brimeto.Types.TU32 @commandId)
        {
            // Stored as given.
            this.commandId = @commandId;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // The only field carried by this reply.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Returns the IsInternal value for the OpenCommand_Response message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the OpenCommand_Response message.
        /// </summary>

        public override byte Func_Id { get { return 0x01; } }
        /// <summary>
        /// Returns the Function name for the OpenCommand_Response message.
        /// </summary>

        public override string Func_Name { get { return "OpenCommand"; } }
        /// <summary>
        /// Returns the Interface Id for the OpenCommand_Response message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Returns the Default Timeout for the OpenCommand_Response message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)3); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern as the other messages.
            try
            {
                // The single TU32 is the whole reply body.
                this.commandId.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Mirrors the single write in ToBinaryStream.
            try
            {
                // Reads the echoed command id.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // Complete once the single field has been read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks the reply Failed before the exception goes on.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows the original error.
                throw;
            }
        }
    }

    /// <summary>
    /// Client request to close an open command. Only the command id goes on the wire.
    /// </summary>
    [Brimeto.Types.Request]
    internal class CloseCommand_Request : Brimeto.Types.Devices.DeviceRequest<CloseCommand_Request>
    {
        /// <summary>
        /// Names the command to close. It should match an id earlier sent in OpenCommand.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>The message Id for the CloseCommand_Request message.</summary>
        public const byte Id = 0x02;

        /// <summary>
        /// Class constructor
        /// </summary>
        public CloseCommand_Request()
        {
            // A non-null default so an empty request can be packed.
            commandId = new Brimeto.Types.TU32();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public CloseCommand_Request(Brimeto.Types.TU32 @commandId)
        {
            // Stored with no check.
            this.commandId = @commandId;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // The single field of the request.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Returns the IsInternal value for the CloseCommand_Request message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the CloseCommand_Request message.
        /// </summary>

        public override byte Func_Id { get { return 0x02; } }
        /// <summary>
        /// Returns the Function name for the CloseCommand_Request message.
        /// </summary>

        public override string Func_Name { get { return "CloseCommand"; } }
        /// <summary>
        /// Returns the Interface Id for the CloseCommand_Request message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Returns the Default Timeout for the CloseCommand_Request message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)3); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern.
            try
            {
                // The whole wire body is this one TU32.
                this.commandId.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads back exactly what ToBinaryStream writes.
            try
            {
                // Reads the command id only.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // Complete after the single read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks the request Failed on any read error.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Passes the error on to the caller.
                throw;
            }
        }
    }

    /// <summary>
    /// Device reply to CloseCommand. Its wire layout is command id, then status, then payload, the
    /// same as QueryCommand_Response.
    /// </summary>
    [Brimeto.Types.Response]
    internal class CloseCommand_Response : Brimeto.Types.Devices.DeviceResponse<CloseCommand_Response>
    {
        /// <summary>
        /// Echoes the id of the command being closed.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>
        /// Result of the close, sent through the shared enum helper between the id and the payload.
        /// </summary>
        QueryStatus status;
        /// <summary>
        /// Any data the device returns on close. It comes last on the wire.
        /// </summary>
        Payload payload;
        /// <summary>The message Id for the CloseCommand_Response message.</summary>
        public const byte Id = 0x02;

        /// <summary>
        /// Class constructor
        /// </summary>
        public CloseCommand_Response()
        {
            // Non-null defaults keep a default-built reply packable.
            commandId = new Brimeto.Types.TU32();
            // QueryStatus.None stands until a real status is set or parsed.
            status = QueryStatus.None;
            // An empty Payload instead of null.
            payload = new Payload();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public CloseCommand_Response(Brimeto.Types.TU32 @commandId, QueryStatus @status, Payload @payload)
        {
            // The values are stored as given, and a null payload fails only when packed.
            this.commandId = @commandId;
            this.status = @status;
            this.payload = @payload;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // The echoed command id.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Accessor for Status
        /// </summary>
        public QueryStatus Status
        {
            // The status as last set or parsed.
            get { return this.status; }
            set { this.status = value; }
        }
        /// <summary>
        /// Accessor for Payload
        /// </summary>
        public Payload Payload
        {
            // The payload reference, which the caller shares with this message.
            get { return this.payload; }
            set { this.payload = value; }
        }
        /// <summary>
        /// Returns the IsInternal value for the CloseCommand_Response message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the CloseCommand_Response message.
        /// </summary>

        public override byte Func_Id { get { return 0x02; } }
        /// <summary>
        /// Returns the Function name for the CloseCommand_Response message.
        /// </summary>

        public override string Func_Name { get { return "CloseCommand"; } }
        /// <summary>
        /// Returns the Interface Id for the CloseCommand_Response message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Returns the Default Timeout for the CloseCommand_Response message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)3); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern as the other messages.
            try
            {
                // The command id is written first.
                this.commandId.ToBinaryStream(writer);
                // The status is written second through the shared enum writer, so it must be read
                // with ReadEnum of the same type.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<QueryStatus>((object)status, writer);
                // The payload is written last, after the fixed-size fields.
                this.payload.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads in the write order: id, status, payload.
            try
            {
                // Reads the command id.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // The cast is needed because ReadEnum returns an object. Values outside
                // QueryStatus are not rejected.
                this.status = (QueryStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<QueryStatus>(reader);
                // The payload is read last.
                Brimeto.Types.Globals.UnPack(reader, out this.payload);
                // Complete only once all three fields are in.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Earlier fields may already hold new values, so the message is marked Failed.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows after marking the message.
                throw;
            }
        }
    }

    /// <summary>
    /// Client request that queries a running command. Its wire layout is the same as
    /// OpenCommand_Request: command id, flags, payload.
    /// </summary>
    [Brimeto.Types.Request]
    internal class QueryCommand_Request : Brimeto.Types.Devices.DeviceRequest<QueryCommand_Request>
    {
        /// <summary>
        /// The command being queried.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>
        /// The flags word, sent second.
        /// </summary>
        Brimeto.Types.TU32 flags;
        /// <summary>
        /// Sent last.
        /// </summary>
        Payload payload;
        /// <summary>The message Id for the QueryCommand_Request message.</summary>
        public const byte Id = 0x03;

        /// <summary>
        /// Class constructor
        /// </summary>
        public QueryCommand_Request()
        {
            // Non-null defaults allow an empty request to be packed.
            commandId = new Brimeto.Types.TU32();
            // Flags start at the TU32 default value.
            flags = new Brimeto.Types.TU32();
            // An empty Payload rather than null.
            payload = new Payload();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public QueryCommand_Request(Brimeto.Types.TU32 @commandId, Brimeto.Types.TU32 @flags, Payload @payload)
        {
            // Stored with no check.
            this.commandId = @commandId;
            this.flags = @flags;
            this.payload = @payload;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // Returns the field directly.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Accessor for Flags
        /// </summary>
        public Brimeto.Types.TU32 Flags
        {
            // Flags are passed through as is.
            get { return this.flags; }
            set { this.flags = value; }
        }
        /// <summary>
        /// Accessor for Payload
        /// </summary>
        public Payload Payload
        {
            // The shared payload reference.
            get { return this.payload; }
            set { this.payload = value; }
        }
        /// <summary>
        /// Returns the IsInternal value for the QueryCommand_Request message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the QueryCommand_Request message.
        /// </summary>

        public override byte Func_Id { get { return 0x03; } }
        /// <summary>
        /// Returns the Function name for the QueryCommand_Request message.
        /// </summary>

        public override string Func_Name { get { return "QueryCommand"; } }
        /// <summary>
        /// Returns the Interface Id for the QueryCommand_Request message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Returns the Default Timeout for the QueryCommand_Request message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)3); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern.
            try
            {
                // The command id is written first.
                this.commandId.ToBinaryStream(writer);
                // Flags are written second.
                this.flags.ToBinaryStream(writer);
                // The payload is written last.
                this.payload.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads in the same order ToBinaryStream writes.
            try
            {
                // Reads the command id.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // Reads the flags.
                Brimeto.Types.Globals.UnPack(reader, out this.flags);
                // Reads the payload.
                Brimeto.Types.Globals.UnPack(reader, out this.payload);
                // Complete after all three fields.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks a partial read as Failed.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows the original error.
                throw;
            }
        }
    }

    /// <summary>
    /// Device reply to QueryCommand. Its layout matches CloseCommand_Response: id, status, payload.
    /// </summary>
    [Brimeto.Types.Response]
    internal class QueryCommand_Response : Brimeto.Types.Devices.DeviceResponse<QueryCommand_Response>
    {
        /// <summary>
        /// Echoes the id of the command that was queried.
        /// </summary>
        Brimeto.Types.TU32 commandId;
        /// <summary>
        /// The query result, carried through the enum helper.
        /// </summary>
        QueryStatus status;
        /// <summary>
        /// Data returned for the query, placed last on the wire.
        /// </summary>
        Payload payload;
        /// <summary>The message Id for the QueryCommand_Response message.</summary>
        public const byte Id = 0x03;

        /// <summary>
        /// Class constructor
        /// </summary>
        public QueryCommand_Response()
        {
            // Non-null defaults keep a default-built reply packable.
            commandId = new Brimeto.Types.TU32();
            // QueryStatus.None stands until a value is set or parsed.
            status = QueryStatus.None;
            // An empty Payload rather than null.
            payload = new Payload();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public QueryCommand_Response(Brimeto.Types.TU32 @commandId, QueryStatus @status, Payload @payload)
        {
            // Stored as given.
            this.commandId = @commandId;
            this.status = @status;
            this.payload = @payload;
        }
        /// <summary>
        /// Accessor for CommandId
        /// </summary>
        public Brimeto.Types.TU32 CommandId
        {
            // The echoed command id.
            get { return this.commandId; }
            set { this.commandId = value; }
        }
        /// <summary>
        /// Accessor for Status
        /// </summary>
        public QueryStatus Status
        {
            // The status as last set or parsed.
            get { return this.status; }
            set { this.status = value; }
        }
        /// <summary>
        /// Accessor for Payload
        /// </summary>
        public Payload Payload
        {
            // The shared payload reference.
            get { return this.payload; }
            set { this.payload = value; }
        }
        /// <summary>
        /// Returns the IsInternal value for the QueryCommand_Response message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the QueryCommand_Response message.
        /// </summary>

        public override byte Func_Id { get { return 0x03; } }
        /// <summary>
        /// Returns the Function name for the QueryCommand_Response message.
        /// </summary>

        public override string Func_Name { get { return "QueryCommand"; } }
        /// <summary>
        /// Returns the Interface Id for the QueryCommand_Response message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0xFB; } }
        /// <summary>
        /// Returns the Default Timeout for the QueryCommand_Response message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)3); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern.
            try
            {
                // The id is written first.
                this.commandId.ToBinaryStream(writer);
                // The status goes through the enum writer, and the reader must use the same type.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<QueryStatus>((object)status, writer);
                // The payload is written last.
                this.payload.ToBinaryStream(writer);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // Reads in the write order.
            try
            {
                // Reads the id.
                Brimeto.Types.Globals.UnPack(reader, out this.commandId);
                // The cast from object is needed. Out-of-range values pass through unchecked.
                this.status = (QueryStatus)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<QueryStatus>(reader);
                // The payload is read last.
                Brimeto.Types.Globals.UnPack(reader, out this.payload);
                // Complete only after the whole layout has been read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks a partial read as Failed.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows the original error.
                throw;
            }
        }
    }
}
