namespace Brimeto.Core.Battery
{
    /// <summary>
    /// Device notice on interface 0x60 that battery power has changed. The whole body is one
    /// BatteryStatus.
    /// </summary>
    [Brimeto.Types.DeviceEvent]
    internal class PowerChanged_Event : Brimeto.Types.Devices.DeviceEventFromServer<PowerChanged_Event>
    {
        /// <summary>
        /// The only field, and it makes up the whole event body.
        /// </summary>
        BatteryStatus status;
        /// <summary>The message Id for the PowerChanged_Event message.</summary>
        public const byte Id = 0x01;

        /// <summary>
        /// Class constructor
        /// </summary>
        public PowerChanged_Event()
        {
            // A non-null default so a default-built event can be packed.
            status = new BatteryStatus();
        }

        /// <summary>
        /// Construction class constructor.  Sets all data to values provided.
        /// </summary>
        public PowerChanged_Event(BatteryStatus @status)
        {
            // Stored as given. A null value fails only when packed.
            this.status = @status;
        }
        /// <summary>
        /// Accessor for Status
        /// </summary>
        public BatteryStatus Status
        {
            // Returns the stored BatteryStatus as is.
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Returns the Id for the PowerChanged_Event message.
        /// </summary>

        public override byte Func_Id { get { return 0x01; } }
        /// <summary>
        /// Returns the IsInternal value for the PowerChanged_Event message.
        /// </summary>

        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]
        public override bool IsInternal { get { return false; } }
        /// <summary>
        /// Returns the Function name for the PowerChanged_Event message.
        /// </summary>

        public override string Func_Name { get { return "PowerChanged"; } }
        /// <summary>
        /// Returns the Interface Id for the PowerChanged_Event message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0x60; } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            // The same rethrow pattern as the other messages.
            try
            {
                // The encoding of BatteryStatus is the entire wire payload.
                this.status.ToBinaryStream(writer);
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
            // Reads back the single field the writer emits.
            try
            {
                // Reads the whole BatteryStatus.
                Brimeto.Types.Globals.UnPack(reader, out this.status);
                // Complete after the status has been read.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Marks the event Failed on any read error.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows the original error.
                throw;
            }
        }
    }

    /// <summary>
    /// Battery status request with no fields. ToBinaryStream writes nothing, so the message
    /// consists of its ids alone, and its timeout of 2 is shorter than the 3 used on interface
    /// 0xFB.
    /// </summary>
    [Brimeto.Types.Request]
    internal class BatteryStatus_Request : Brimeto.Types.Devices.DeviceRequest<BatteryStatus_Request>
    {
        /// <summary>The message Id for the BatteryStatus_Request message.</summary>
        public const byte Id = 0x01;

        /// <summary>
        /// Class constructor
        /// </summary>
        public BatteryStatus_Request()
        {
        }

        /// <summary>
        /// Returns the IsInternal value for the BatteryStatus_Request message.
        /// </summary>
        /// <remarks>
        /// This function refers to communication between the SDK's framework layers. If unsure what to return, return false.
        /// </remarks>
        [System.ComponentModel.DefaultValue(false)]

        public override bool IsInternal { get { return false; } }

        /// <summary>
        /// Returns the Id for the BatteryStatus_Request message.
        /// </summary>

        public override byte Func_Id { get { return 0x01; } }
        /// <summary>
        /// Returns the Function name for the BatteryStatus_Request message.
        /// </summary>

        public override string Func_Name { get { return "BatteryStatus"; } }
        /// <summary>
        /// Returns the Interface Id for the BatteryStatus_Request message.
        /// </summary>

        public override byte Func_InterfaceId { get { return 0x60; } }
        /// <summary>
        /// Returns the Default Timeout for the BatteryStatus_Request message.
        /// </summary>

        public override Brimeto.Types.TU16 DefaultTimeOut { get { return ((Brimeto.Types.TU16)2); } }
        /// <summary>
        /// Pack the message into a stream for transmission
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }


        /// <summary>
        /// Unpacks a data stream into the message object
        /// </summary>
        public override void ParseBinaryStream(System.IO.BinaryReader reader, int count)
        {
            // With nothing to read, this parse cannot fail on the stream, and any bytes present
            // are left unread.
            try
            {
                // An empty body always counts as fully parsed.
                Parsed = Brimeto.Types.ParsedStatus.Complete;
            }
            catch (System.Exception)
            {
                // Kept the same as the other messages, although nothing in the try block reads
                // from the stream.
                this.Parsed = Brimeto.Types.ParsedStatus.Failed;
                // Rethrows in line with the other parsers.
                throw;
            }
        }
    }
}
