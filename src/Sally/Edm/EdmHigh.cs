/*
 * Defines the request and response message classes for interface 0xb. A request and a response
 * that share a Func_Id and Func_Name form one call, and each class repeats that id in its const
 * Id. ToBinaryStream writes a message's fields in a fixed order, and ParseBinaryStream reads them
 * back in the same order, so the two methods must always change together. Parsing sets the
 * inherited Parsed flag to Complete only after every field has been read; if a read throws, it
 * sets Failed and rethrows. Messages with no fields write nothing and parse by only marking
 * themselves Complete.
 */
namespace Brimeto.Sally.Edm
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using Brimeto.Types;
    using Brimeto.Types.Devices;

    /// <summary>
    /// Reply to function 2. It has no fields, so a parsed instance holds nothing except its Parsed
    /// status.
    /// </summary>
    [Response]
    internal class StoreSweeps_Response : DeviceResponse<StoreSweeps_Response>
    {
        /// <summary>
        /// Must equal the value Func_Id returns. The constant can be read from the type without an
        /// instance, while Func_Id is read through the base type, and the two are not tied together
        /// by code.
        /// </summary>
        public const byte Id = 2;

        public StoreSweeps_Response()
        {
        }

        /// <summary>
        /// DefaultValue(false) matches what the getter returns, so tools that read
        /// DefaultValueAttribute treat the property as holding its default. If the getter ever
        /// changes, change the attribute with it.
        /// </summary>
        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Together with Func_InterfaceId, this selects the function. It must match the Func_Id of
        /// the paired request class and this class's const Id.
        /// </summary>
        public override byte Func_Id
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Plain name of the function, shared by the request and response of the same call. It must
        /// stay identical across the pair.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "StoreSweeps";
            }
        }

        /// <summary>
        /// Every class in this block returns 0xb. A new message for this interface must return the
        /// same value, or it will carry a different interface id.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        /// <summary>
        /// Returns 0, as every class in this block does. Any other value here would make this
        /// message differ from its siblings.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes nothing because the message has no body, so the matching ParseBinaryStream reads
        /// nothing either.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // There is nothing to read, so the message counts as complete as soon as parsing
                // is requested.
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Marks the failure before rethrowing, so code that catches the exception can
                // still see from Parsed that this message was not read.
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Asks for the measure mode. The body is empty, and the answer arrives in
    /// GetMeasureMode_Response with the same Func_Id 3.
    /// </summary>
    [Request]
    internal class GetMeasureMode_Request : DeviceRequest<GetMeasureMode_Request>
    {
        public const byte Id = 3;

        public GetMeasureMode_Request()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 3;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetMeasureMode";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 3. Its whole body is one MeasureMode value.
    /// </summary>
    [Response]
    internal class GetMeasureMode_Response : DeviceResponse<GetMeasureMode_Response>
    {
        private MeasureMode mode;
        public const byte Id = 3;

        public GetMeasureMode_Response()
        {
            // Prism is only the value held before Mode is set or a body is parsed;
            // ParseBinaryStream overwrites it.
            this.mode = MeasureMode.Prism;
        }
        public MeasureMode Mode
        {
            get => mode;
            set => mode = value;
        }

        /// <summary>
        /// Builds a reply that already holds a mode, ready to be written with ToBinaryStream.
        /// </summary>
        public GetMeasureMode_Response(MeasureMode mode)
        {
            this.mode = mode;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 3;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetMeasureMode";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The mode goes through the shared WriteEnum helper, so its byte layout is
                // whatever that helper produces for MeasureMode. ParseBinaryStream must read it
                // with ReadEnum of the same enum type to get the value back.
                CalrivoSerializeRoot.WriteEnum<MeasureMode>(this.mode, writer);
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged. Writing has no status flag to update, unlike
                // parsing.
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The helper's result is cast to MeasureMode before it replaces the field.
                this.mode = (MeasureMode)CalrivoSerializeRoot.ReadEnum<MeasureMode>(reader);
                // Set only after the mode has been read, so Complete means the field holds the
                // value read from the stream.
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Sends an interleave level followed by a table of AddressData entries. The paired response
    /// has no body, so success carries no data back.
    /// </summary>
    [Request]
    internal class SetDeflectionFireTimeTable_Request : DeviceRequest<SetDeflectionFireTimeTable_Request>
    {
        private InterleaveLevel interleaveLevel;
        private TArray<AddressData> values;
        public const byte Id = 4;

        public SetDeflectionFireTimeTable_Request()
        {
            // SIL0m and an empty table are only starting values. Set both properties, or use the
            // second constructor, before writing the request.
            this.interleaveLevel = InterleaveLevel.SIL0m;
            this.values = new TArray<AddressData>();
        }
        public InterleaveLevel InterleaveLevel
        {
            get => interleaveLevel;
            set => interleaveLevel = value;
        }
        /// <summary>
        /// Exposes the table as a plain AddressData array through TArray's explicit conversions,
        /// while the field stays a TArray so it can serialize itself.
        /// </summary>
        public AddressData[] Values
        {
            get => (AddressData[])values;
            set => values = (TArray<AddressData>)value;
        }

        /// <summary>
        /// Stores both arguments as given, with no check of the table's contents.
        /// </summary>
        public SetDeflectionFireTimeTable_Request(InterleaveLevel interleaveLevel, TArray<AddressData> values)
        {
            this.interleaveLevel = interleaveLevel;
            this.values = values;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 4;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetDeflectionFireTimeTable";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The level is written before the table, and ParseBinaryStream reads them in the
                // same order. Swapping either side would shift the bytes, so the table would be
                // read from the level's position.
                CalrivoSerializeRoot.WriteEnum<InterleaveLevel>(this.interleaveLevel, writer);
                // The TArray writes itself, including whatever framing it uses to mark its length,
                // so no count is written here.
                this.values.ToBinaryStream(writer);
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
                // The level is assigned before the table is read. If UnPack then throws,
                // interleaveLevel already holds the new value while Parsed becomes Failed.
                this.interleaveLevel = (InterleaveLevel)CalrivoSerializeRoot.ReadEnum<InterleaveLevel>(reader);
                // UnPack hands back a new TArray through the out parameter, which replaces the
                // empty one created by the constructor.
                Globals.UnPack<TArray<AddressData>>(reader, out this.values);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 4. It has no fields, so parsing only sets Parsed to Complete.
    /// </summary>
    [Response]
    internal class SetDeflectionFireTimeTable_Response : DeviceResponse<SetDeflectionFireTimeTable_Response>
    {
        public const byte Id = 4;

        public SetDeflectionFireTimeTable_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 4;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetDeflectionFireTimeTable";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Sends only an interleave level. The reply carries an AddressData table without the level, so
    /// the caller must remember which level it asked for when matching the table to it.
    /// </summary>
    [Request]
    internal class GetDeflectionFireTimeTable_Request : DeviceRequest<GetDeflectionFireTimeTable_Request>
    {
        private InterleaveLevel interleaveLevel;
        public const byte Id = 5;

        public GetDeflectionFireTimeTable_Request()
        {
            // SIL0m is the level sent if the property is never set.
            this.interleaveLevel = InterleaveLevel.SIL0m;
        }
        public InterleaveLevel InterleaveLevel
        {
            get => interleaveLevel;
            set => interleaveLevel = value;
        }

        public GetDeflectionFireTimeTable_Request(InterleaveLevel interleaveLevel)
        {
            this.interleaveLevel = interleaveLevel;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 5;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetDeflectionFireTimeTable";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole body is this one enum, written with the same helper
                // GetMeasureMode_Response uses for its mode.
                CalrivoSerializeRoot.WriteEnum<InterleaveLevel>(this.interleaveLevel, writer);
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
                // Read with ReadEnum of InterleaveLevel and cast back, mirroring the write in
                // ToBinaryStream.
                this.interleaveLevel = (InterleaveLevel)CalrivoSerializeRoot.ReadEnum<InterleaveLevel>(reader);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 5. Its body is only the AddressData table, laid out exactly like the table
    /// in SetDeflectionFireTimeTable_Request but without the leading level.
    /// </summary>
    [Response]
    internal class GetDeflectionFireTimeTable_Response : DeviceResponse<GetDeflectionFireTimeTable_Response>
    {
        private TArray<AddressData> values;
        public const byte Id = 5;

        public GetDeflectionFireTimeTable_Response()
        {
            // An empty table until Values is set or a body is parsed.
            this.values = new TArray<AddressData>();
        }
        public AddressData[] Values
        {
            get => (AddressData[])values;
            set => values = (TArray<AddressData>)value;
        }

        public GetDeflectionFireTimeTable_Response(TArray<AddressData> values)
        {
            this.values = values;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 5;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetDeflectionFireTimeTable";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The body is the table alone, so the table's own serialization decides the full
                // message layout.
                this.values.ToBinaryStream(writer);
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
                // Replaces the field with the table read from the stream, then marks the message
                // Complete.
                Globals.UnPack<TArray<AddressData>>(reader, out this.values);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Sends one AddressData table. Unlike SetDeflectionFireTimeTable_Request, no interleave level
    /// comes first, so the table is the whole body.
    /// </summary>
    [Request]
    internal class SetInterleaveLevelStartOffset_Request : DeviceRequest<SetInterleaveLevelStartOffset_Request>
    {
        private TArray<AddressData> startOffsets;
        public const byte Id = 6;

        public SetInterleaveLevelStartOffset_Request()
        {
            // An empty table until StartOffsets is set.
            this.startOffsets = new TArray<AddressData>();
        }
        public AddressData[] StartOffsets
        {
            // Converts between the TArray field and a plain array in both directions, just as the
            // Values properties in this block do.
            get => (AddressData[])startOffsets;
            set => startOffsets = (TArray<AddressData>)value;
        }
        public SetInterleaveLevelStartOffset_Request(TArray<AddressData> startOffsets)
        {
            this.startOffsets = startOffsets;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 6;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetInterleaveLevelStartOffset";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The only field, so writing the table writes the entire request.
                this.startOffsets.ToBinaryStream(writer);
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
                // The read mirrors the write, so one TArray of AddressData is the full expected
                // body.
                Globals.UnPack<TArray<AddressData>>(reader, out this.startOffsets);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 6. It has no body, just like the reply to the deflection table setter.
    /// </summary>
    [Response]
    internal class SetInterleaveLevelStartOffset_Response : DeviceResponse<SetInterleaveLevelStartOffset_Response>
    {
        public const byte Id = 6;

        public SetInterleaveLevelStartOffset_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 6;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetInterleaveLevelStartOffset";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Asks for the start offsets. It has no body; the table comes back in
    /// GetInterleaveLevelStartOffset_Response.
    /// </summary>
    [Request]
    internal class GetInterleaveLevelStartOffset_Request : DeviceRequest<GetInterleaveLevelStartOffset_Request>
    {
        public const byte Id = 7;

        public GetInterleaveLevelStartOffset_Request()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 7;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetInterleaveLevelStartOffset";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 7. It carries the same kind of table that
    /// SetInterleaveLevelStartOffset_Request sends.
    /// </summary>
    [Response]
    internal class GetInterleaveLevelStartOffset_Response : DeviceResponse<GetInterleaveLevelStartOffset_Response>
    {
        private TArray<AddressData> startOffsets;
        public const byte Id = 7;

        public GetInterleaveLevelStartOffset_Response()
        {
            // An empty table until StartOffsets is set or a body is parsed.
            this.startOffsets = new TArray<AddressData>();
        }
        public AddressData[] StartOffsets
        {
            get => (AddressData[])startOffsets;
            set => startOffsets = (TArray<AddressData>)value;
        }
        public GetInterleaveLevelStartOffset_Response(TArray<AddressData> startOffsets)
        {
            this.startOffsets = startOffsets;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 7;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetInterleaveLevelStartOffset";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The table is the whole body; its own ToBinaryStream writes it.
                this.startOffsets.ToBinaryStream(writer);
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
                // UnPack replaces the constructor's empty table with the one read from the stream.
                Globals.UnPack<TArray<AddressData>>(reader, out this.startOffsets);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Asks for the sender wavelength values. It has no body; both values come back in
    /// SenderWavelength_Response.
    /// </summary>
    [Request]
    internal class SenderWavelength_Request : DeviceRequest<SenderWavelength_Request>
    {
        public const byte Id = 8;

        public SenderWavelength_Request()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 8;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SenderWavelength";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 8. Its body is two TD64 values: the wavelength first, then the group
    /// refraction index.
    /// </summary>
    [Response]
    internal class SenderWavelength_Response : DeviceResponse<SenderWavelength_Response>
    {
        private TD64 waveLength;
        private TD64 groupRefractionIndex;
        public const byte Id = 8;

        public SenderWavelength_Response()
        {
            // Both start as default TD64 instances until set or parsed.
            this.waveLength = new TD64();
            this.groupRefractionIndex = new TD64();
        }
        public TD64 WaveLength
        {
            get => waveLength;
            set => waveLength = value;
        }
        public TD64 GroupRefractionIndex
        {
            get => groupRefractionIndex;
            set => groupRefractionIndex = value;
        }

        /// <summary>
        /// Takes the values in the same order they are written to the stream.
        /// </summary>
        public SenderWavelength_Response(TD64 waveLength, TD64 groupRefractionIndex)
        {
            this.waveLength = waveLength;
            this.groupRefractionIndex = groupRefractionIndex;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 8;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SenderWavelength";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The wavelength is written first and the refraction index second.
                // ParseBinaryStream reads them in this order, so swapping one side would swap the
                // two values.
                this.waveLength.ToBinaryStream(writer);
                this.groupRefractionIndex.ToBinaryStream(writer);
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
                // Read in the same order as written. If the second UnPack throws, waveLength
                // already holds the new value while Parsed becomes Failed.
                Globals.UnPack<TD64>(reader, out this.waveLength);
                Globals.UnPack<TD64>(reader, out this.groupRefractionIndex);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Carries one TStringA as its whole body. The reply has no body.
    /// </summary>
    [Request]
    internal class TurnOffLaserQuick_Request : DeviceRequest<TurnOffLaserQuick_Request>
    {
        private TStringA debugReason;
        public const byte Id = 9;

        public TurnOffLaserQuick_Request()
        {
            // An empty TStringA is sent when no reason is given.
            this.debugReason = new TStringA();
        }
        public TStringA DebugReason
        {
            get => debugReason;
            set => debugReason = value;
        }

        public TurnOffLaserQuick_Request(TStringA debugReason)
        {
            this.debugReason = debugReason;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 9;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "TurnOffLaserQuick";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The string writes itself, so its encoding and length framing come from TStringA,
                // not from this class.
                this.debugReason.ToBinaryStream(writer);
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
                // Reads the string back with UnPack, mirroring the single write in ToBinaryStream.
                Globals.UnPack<TStringA>(reader, out this.debugReason);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 9. It has no fields, so parsing only sets Parsed to Complete.
    /// </summary>
    [Response]
    internal class TurnOffLaserQuick_Response : DeviceResponse<TurnOffLaserQuick_Response>
    {
        public const byte Id = 9;

        public TurnOffLaserQuick_Response()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 9;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "TurnOffLaserQuick";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Asks for status with function 13. It has no body; the status comes back in Status_Response.
    /// </summary>
    [Request]
    internal class Status_Request : DeviceRequest<Status_Request>
    {
        public const byte Id = 13;

        public Status_Request()
        {
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 13;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "Status";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply to function 13. Its whole body is one EdmStatus, which serializes itself.
    /// </summary>
    [Response]
    internal class Status_Response : DeviceResponse<Status_Response>
    {
        private EdmStatus status;
        public const byte Id = 13;

        public Status_Response()
        {
            // A default EdmStatus until Status is set or a body is parsed.
            this.status = new EdmStatus();
        }
        public EdmStatus Status
        {
            get => status;
            set => status = value;
        }

        public Status_Response(EdmStatus status)
        {
            this.status = status;
        }

        [DefaultValue(false)]
        public override bool IsInternal
        {
            get
            {
                return false;
            }
        }

        public override byte Func_Id
        {
            get
            {
                return 13;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "Status";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 0xb;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 0;
            }
        }

        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // EdmStatus decides its own layout, so fields added there change this message's
                // body without any change here.
                this.status.ToBinaryStream(writer);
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
                // UnPack fills the field with the EdmStatus read from the stream. Complete is set
                // only if that read returns without throwing.
                Globals.UnPack<EdmStatus>(reader, out this.status);
                base.Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                base.Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
