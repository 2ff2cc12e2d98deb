/*
 * Defines the wire messages for one group of wireless-networking functions: interface state, the
 * network number and lockout key, applying and reverting wireless changes, choosing and reading
 * the active radios, and reading HaLow access point details and channel lists. Requests and
 * responses that share a function id, from 9 to 18, also share Func_Name, interface id 253 and the
 * same default timeout. A caller builds a request and calls ToBinaryStream to write its payload; a
 * received response is filled by ParseBinaryStream, which must read fields in exactly the order
 * ToBinaryStream writes them. Each parse records its result in Parsed: Complete after every field
 * has been read, or Failed just before the exception is rethrown. Messages without fields write
 * zero bytes and parse as Complete without touching the reader.
 */
using Brimeto.Types;
using Brimeto.Types.Devices;
using System;
using System.ComponentModel;
using System.IO;
#pragma warning disable CS1591

namespace Brimeto.Core.WirelessNetworking
{
    /// <summary>
    /// Reply for function 9, whose whole payload is one InterfaceState value written with the
    /// CalrivoSerializeRoot enum helper; a new instance reports NotReady until a parse or the
    /// setter replaces it.
    /// </summary>
    [Response]
    internal class GetInterfaceState_Response : DeviceResponse<GetInterfaceState_Response>
    {
        private InterfaceState interfaceState;

        /// <summary>
        /// Id and Func_Id repeat the same number and nothing links them, so a change to one must be
        /// made to the other; the same holds in every class below.
        /// </summary>
        public const byte Id = 9;

        /// <summary>
        /// NotReady is the starting state, so an unparsed reply never shows a ready interface.
        /// </summary>
        public GetInterfaceState_Response()
        {
            interfaceState = Brimeto.Core.WirelessNetworking.InterfaceState.NotReady;
        }

        public GetInterfaceState_Response(InterfaceState interfaceState)
        {
            this.interfaceState = interfaceState;
        }

        public InterfaceState InterfaceState
        {
            get
            {
                return interfaceState;
            }
            set
            {
                interfaceState = value;
            }
        }

        /// <summary>
        /// DefaultValue from System.ComponentModel only describes the default to designers and
        /// serializers; the getter returns false outright, and every message in this group does the
        /// same.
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
        /// Must match Id and the request of the same function, or the two halves of the exchange
        /// would not be paired by number.
        /// </summary>
        public override byte Func_Id
        {
            get
            {
                return 9;
            }
        }

        /// <summary>
        /// The name is the same string on both the request and the response side of a function.
        /// </summary>
        public override string Func_Name
        {
            get
            {
                return "GetInterfaceState";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                // Every message in this group returns 253 here, alongside its own Func_Id.
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // The literal 2 becomes a TU16 through that type's conversion from an integer; all
                // messages here use 2 except the GetHalowApChannels pair.
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The enum is the only thing written, so the payload length is whatever WriteEnum
                // emits for InterfaceState.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<InterfaceState>(interfaceState, writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // ReadEnum must name the same enum type that ToBinaryStream wrote; the result is
                // cast back to InterfaceState before it is stored.
                interfaceState = (InterfaceState)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<InterfaceState>(reader);
                // Complete is set only after the read returns, so if ReadEnum throws, the
                // assignment above never happens and interfaceState keeps its earlier value.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Parsed is set to Failed before the rethrow, so a caller that catches the
                // exception can still see from the status that this reply holds no valid data.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 10; it carries no fields, since the configuration travels back in
    /// GetCirronetNetworkConfiguration_Response.
    /// </summary>
    [Request]
    internal class GetCirronetNetworkConfiguration_Request : DeviceRequest<GetCirronetNetworkConfiguration_Request>
    {
        public const byte Id = 10;

        public GetCirronetNetworkConfiguration_Request()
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
                return 10;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetCirronetNetworkConfiguration";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Writes nothing: the request is identified by its ids alone and its payload is zero bytes
        /// long.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// With no fields there is nothing to read, so parsing succeeds at once without using the
        /// reader.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 10 carrying a TS8 network number followed by a TU8 lockout key;
    /// SetCirronetNetworkConfiguration_Request uses the same two field types in the same order.
    /// </summary>
    [Response]
    internal class GetCirronetNetworkConfiguration_Response : DeviceResponse<GetCirronetNetworkConfiguration_Response>
    {
        private TS8 networkNumber;
        private TU8 lockoutKey;

        public const byte Id = 10;

        /// <summary>
        /// Both fields start as fresh instances so that a reply built in code can be serialized
        /// before any values are assigned.
        /// </summary>
        public GetCirronetNetworkConfiguration_Response()
        {
            networkNumber = new TS8();
            lockoutKey = new TU8();
        }

        /// <summary>
        /// The parameters are stored as given, with no checking of their values.
        /// </summary>
        public GetCirronetNetworkConfiguration_Response(TS8 networkNumber, TU8 lockoutKey)
        {
            this.networkNumber = networkNumber;
            this.lockoutKey = lockoutKey;
        }

        public TS8 NetworkNumber
        {
            get
            {
                return networkNumber;
            }
            set
            {
                networkNumber = value;
            }
        }

        public TU8 LockoutKey
        {
            get
            {
                return lockoutKey;
            }
            set
            {
                lockoutKey = value;
            }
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
                return 10;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetCirronetNetworkConfiguration";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // networkNumber is written before lockoutKey; ParseBinaryStream reads them in that
                // same order, and swapping one side alone would shift every byte after the first
                // field.
                networkNumber.ToBinaryStream(writer);
                lockoutKey.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Each UnPack fills its field through out; if the second call throws,
                // networkNumber already holds the value just read while lockoutKey does not.
                Globals.UnPack(reader, out networkNumber);
                Globals.UnPack(reader, out lockoutKey);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // A partial read still counts as Failed, even when the first field came through.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 11 that sends a network number and lockout key to the device, laid out
    /// exactly as GetCirronetNetworkConfiguration_Response lays out the values it returns.
    /// </summary>
    [Request]
    internal class SetCirronetNetworkConfiguration_Request : DeviceRequest<SetCirronetNetworkConfiguration_Request>
    {
        private TS8 networkNumber;
        private TU8 lockoutKey;

        public const byte Id = 11;

        /// <summary>
        /// Defaults are new TS8 and TU8 instances so an unfilled request still has both fields to
        /// serialize.
        /// </summary>
        public SetCirronetNetworkConfiguration_Request()
        {
            networkNumber = new TS8();
            lockoutKey = new TU8();
        }

        /// <summary>
        /// Values are stored as passed; what ranges are accepted is left to the types themselves
        /// and the receiving side.
        /// </summary>
        public SetCirronetNetworkConfiguration_Request(TS8 networkNumber, TU8 lockoutKey)
        {
            this.networkNumber = networkNumber;
            this.lockoutKey = lockoutKey;
        }

        public TS8 NetworkNumber
        {
            get
            {
                return networkNumber;
            }
            set
            {
                networkNumber = value;
            }
        }

        public TU8 LockoutKey
        {
            get
            {
                return lockoutKey;
            }
            set
            {
                lockoutKey = value;
            }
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
                return 11;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetCirronetNetworkConfiguration";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Order on the wire is network number first, then lockout key, matching both
                // ParseBinaryStream below and the response for function 10.
                networkNumber.ToBinaryStream(writer);
                lockoutKey.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads back the layout written above, for example when a request is rebuilt from
                // a byte stream.
                Globals.UnPack(reader, out networkNumber);
                Globals.UnPack(reader, out lockoutKey);
                // Reached only when both UnPack calls returned without throwing.
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 11 with no payload; receiving it and parsing it is the whole
    /// acknowledgement.
    /// </summary>
    [Response]
    internal class SetCirronetNetworkConfiguration_Response : DeviceResponse<SetCirronetNetworkConfiguration_Response>
    {

        public const byte Id = 11;

        public SetCirronetNetworkConfiguration_Response()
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
                return 11;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "SetCirronetNetworkConfiguration";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// No bytes are expected, so the reader is left where it is and the reply is marked
        /// Complete.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 12 whose single field, an ApplyChangesTimeframe, is sent as an enum;
    /// built with the parameterless constructor it asks for Immediate.
    /// </summary>
    [Request]
    internal class ApplyWirelessChanges_Request : DeviceRequest<ApplyWirelessChanges_Request>
    {
        private ApplyChangesTimeframe timeframe;

        public const byte Id = 12;

        public ApplyWirelessChanges_Request()
        {
            timeframe = Brimeto.Core.WirelessNetworking.ApplyChangesTimeframe.Immediate;
        }

        /// <summary>
        /// Lets the caller pick a timeframe other than Immediate at construction time.
        /// </summary>
        public ApplyWirelessChanges_Request(ApplyChangesTimeframe timeframe)
        {
            this.timeframe = timeframe;
        }

        public ApplyChangesTimeframe Timeframe
        {
            get
            {
                return timeframe;
            }
            set
            {
                timeframe = value;
            }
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
                return 12;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "ApplyWirelessChanges";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Sent through WriteEnum for ApplyChangesTimeframe; ParseBinaryStream must read
                // that same enum type back.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<ApplyChangesTimeframe>(timeframe, writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // A failing ReadEnum skips the assignment, so timeframe keeps whatever value it
                // had before the call.
                timeframe = (ApplyChangesTimeframe)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<ApplyChangesTimeframe>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 12; it has no fields and only confirms the request.
    /// </summary>
    [Response]
    internal class ApplyWirelessChanges_Response : DeviceResponse<ApplyWirelessChanges_Response>
    {

        public const byte Id = 12;

        public ApplyWirelessChanges_Response()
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
                return 12;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "ApplyWirelessChanges";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Empty on purpose, as the reply carries no data to write.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 13 sending a list of LinkTypeWrap entries, kept as a TArray so the list
    /// can write and read itself.
    /// </summary>
    [Request]
    internal class SetActiveRadio_Request : DeviceRequest<SetActiveRadio_Request>
    {
        /// <summary>
        /// Stored as a TArray for serialization, while the Radios property exposes it to callers as
        /// a plain array.
        /// </summary>
        private TArray<Brimeto.Core.Supervisor.LinkTypeWrap> radios;

        public const byte Id = 13;

        /// <summary>
        /// Starts as an empty TArray rather than null, so a request with no radios set can still be
        /// written.
        /// </summary>
        public SetActiveRadio_Request()
        {
            radios = new TArray<Brimeto.Core.Supervisor.LinkTypeWrap>();
        }

        public SetActiveRadio_Request(TArray<Brimeto.Core.Supervisor.LinkTypeWrap> radios)
        {
            this.radios = radios;
        }

        /// <summary>
        /// The getter and setter go through TArray's explicit conversions to and from
        /// LinkTypeWrap[], so code outside never handles the TArray type directly.
        /// </summary>
        public Brimeto.Core.Supervisor.LinkTypeWrap[] Radios
        {
            get
            {
                return (Brimeto.Core.Supervisor.LinkTypeWrap[])radios;
            }
            set
            {
                radios = (TArray<Brimeto.Core.Supervisor.LinkTypeWrap>)value;
            }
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
                return "SetActiveRadio";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The TArray writes itself in one call; this class adds no bytes before or after
                // it.
                radios.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // UnPack replaces the whole radios field with the list it reads; any list set
                // earlier is dropped once the call succeeds.
                Globals.UnPack(reader, out radios);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 13; an empty acknowledgement with nothing to write or read.
    /// </summary>
    [Response]
    internal class SetActiveRadio_Response : DeviceResponse<SetActiveRadio_Response>
    {

        public const byte Id = 13;

        public SetActiveRadio_Response()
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
                return "SetActiveRadio";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 14 with an empty payload; the active radios come back in
    /// GetActiveRadio_Response.
    /// </summary>
    [Request]
    internal class GetActiveRadio_Request : DeviceRequest<GetActiveRadio_Request>
    {
        public const byte Id = 14;

        public GetActiveRadio_Request()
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
                return 14;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetActiveRadio";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Zero bytes are written, matching the empty ParseBinaryStream below.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 14 holding a TArray of LinkTypeWrap, the same shape that
    /// SetActiveRadio_Request sends for function 13.
    /// </summary>
    [Response]
    internal class GetActiveRadio_Response : DeviceResponse<GetActiveRadio_Response>
    {
        private TArray<Brimeto.Core.Supervisor.LinkTypeWrap> radios;

        public const byte Id = 14;

        public GetActiveRadio_Response()
        {
            // An empty list is the default, so reading Radios before a parse goes through the
            // array conversion on an empty TArray rather than on null.
            radios = new TArray<Brimeto.Core.Supervisor.LinkTypeWrap>();
        }

        public GetActiveRadio_Response(TArray<Brimeto.Core.Supervisor.LinkTypeWrap> radios)
        {
            this.radios = radios;
        }

        /// <summary>
        /// Converts through TArray's explicit operators in both directions, as the request side of
        /// function 13 does.
        /// </summary>
        public Brimeto.Core.Supervisor.LinkTypeWrap[] Radios
        {
            get
            {
                return (Brimeto.Core.Supervisor.LinkTypeWrap[])radios;
            }
            set
            {
                radios = (TArray<Brimeto.Core.Supervisor.LinkTypeWrap>)value;
            }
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
                return 14;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetActiveRadio";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The list is the only field, so the payload is exactly what TArray writes for it.
                radios.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // After a successful UnPack, radios holds the list sent by the device, and Parsed
                // is set to Complete on the next line.
                Globals.UnPack(reader, out radios);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Failed is set before the exception leaves, so the status reports the failed
                // parse while the exception carries the cause.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 15 carrying a LinkTypeWrap and a TBool flag, written in that order.
    /// </summary>
    [Request]
    internal class RevertWirelessChanges_Request : DeviceRequest<RevertWirelessChanges_Request>
    {
        /// <summary>
        /// Which link's changes are reverted; it is written first.
        /// </summary>
        private Brimeto.Core.Supervisor.LinkTypeWrap linkType;
        /// <summary>
        /// Written second, straight after linkType, so the reader must take the flag only once the
        /// link type has been read.
        /// </summary>
        private TBool revertUnspecificWirelessData;

        public const byte Id = 15;

        public RevertWirelessChanges_Request()
        {
            // Both fields get fresh default instances so that serialization never meets an unset
            // field.
            linkType = new Brimeto.Core.Supervisor.LinkTypeWrap();
            revertUnspecificWirelessData = new TBool();
        }

        public RevertWirelessChanges_Request(Brimeto.Core.Supervisor.LinkTypeWrap linkType, TBool revertUnspecificWirelessData)
        {
            this.linkType = linkType;
            this.revertUnspecificWirelessData = revertUnspecificWirelessData;
        }

        public Brimeto.Core.Supervisor.LinkTypeWrap LinkType
        {
            get
            {
                return linkType;
            }
            set
            {
                linkType = value;
            }
        }

        public TBool RevertUnspecificWirelessData
        {
            get
            {
                return revertUnspecificWirelessData;
            }
            set
            {
                revertUnspecificWirelessData = value;
            }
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
                return 15;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "RevertWirelessChanges";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Order on the wire: link type, then the flag; ParseBinaryStream reads them in the
                // same order.
                linkType.ToBinaryStream(writer);
                revertUnspecificWirelessData.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // If the flag's UnPack throws, linkType already holds the newly read value while
                // revertUnspecificWirelessData keeps its old one.
                Globals.UnPack(reader, out linkType);
                Globals.UnPack(reader, out revertUnspecificWirelessData);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 15 with no fields; its arrival is the only result.
    /// </summary>
    [Response]
    internal class RevertWirelessChanges_Response : DeviceResponse<RevertWirelessChanges_Response>
    {

        public const byte Id = 15;

        public RevertWirelessChanges_Response()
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
                return 15;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "RevertWirelessChanges";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// Nothing to read, so parsing sets Complete and returns.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 16, identical in payload to ApplyWirelessChanges_Request but sent under
    /// its own id and name; it also defaults to Immediate.
    /// </summary>
    [Request]
    internal class ApplyWirelessChanges2_Request : DeviceRequest<ApplyWirelessChanges2_Request>
    {
        private ApplyChangesTimeframe timeframe;

        public const byte Id = 16;

        public ApplyWirelessChanges2_Request()
        {
            timeframe = Brimeto.Core.WirelessNetworking.ApplyChangesTimeframe.Immediate;
        }

        /// <summary>
        /// Stores the caller's timeframe in place of the Immediate default.
        /// </summary>
        public ApplyWirelessChanges2_Request(ApplyChangesTimeframe timeframe)
        {
            this.timeframe = timeframe;
        }

        public ApplyChangesTimeframe Timeframe
        {
            get
            {
                return timeframe;
            }
            set
            {
                timeframe = value;
            }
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
                return 16;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "ApplyWirelessChanges2";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // Same single-enum layout as the function 12 request, so the two differ on the
                // wire only by their ids.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<ApplyChangesTimeframe>(timeframe, writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Reads the enum back as ApplyChangesTimeframe, mirroring ToBinaryStream above.
                timeframe = (ApplyChangesTimeframe)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<ApplyChangesTimeframe>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 16, carrying no data.
    /// </summary>
    [Response]
    internal class ApplyWirelessChanges2_Response : DeviceResponse<ApplyWirelessChanges2_Response>
    {

        public const byte Id = 16;

        public ApplyWirelessChanges2_Response()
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
                return 16;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "ApplyWirelessChanges2";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Writes nothing; the reply has no fields.
        /// </summary>
        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 17 with no payload; the access point details arrive in
    /// GetHalowNetworkApInfo_Response.
    /// </summary>
    [Request]
    internal class GetHalowNetworkApInfo_Request : DeviceRequest<GetHalowNetworkApInfo_Request>
    {
        public const byte Id = 17;

        public GetHalowNetworkApInfo_Request()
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
                return 17;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetHalowNetworkApInfo";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 17 with five fields sent in a fixed order: SSID, channel, transmit power,
    /// regulatory domain and authentication mode.
    /// </summary>
    [Response]
    internal class GetHalowNetworkApInfo_Response : DeviceResponse<GetHalowNetworkApInfo_Response>
    {
        private TStringA ssid;
        private TU32 channel;
        private TU32 txPower;
        private TStringA regulatoryDomain;
        private HalowAuthenticationMode authentication;

        public const byte Id = 17;

        /// <summary>
        /// Strings and numbers start as new default instances, and authentication starts as
        /// Invalid, so an unparsed reply does not report a real authentication mode.
        /// </summary>
        public GetHalowNetworkApInfo_Response()
        {
            ssid = new TStringA();
            channel = new TU32();
            txPower = new TU32();
            regulatoryDomain = new TStringA();
            authentication = Brimeto.Core.WirelessNetworking.HalowAuthenticationMode.Invalid;
        }

        /// <summary>
        /// Takes all five fields in wire order and stores them without validation.
        /// </summary>
        public GetHalowNetworkApInfo_Response(TStringA ssid, TU32 channel, TU32 txPower, TStringA regulatoryDomain, HalowAuthenticationMode authentication)
        {
            this.ssid = ssid;
            this.channel = channel;
            this.txPower = txPower;
            this.regulatoryDomain = regulatoryDomain;
            this.authentication = authentication;
        }

        public TStringA Ssid
        {
            get
            {
                return ssid;
            }
            set
            {
                ssid = value;
            }
        }

        public TU32 Channel
        {
            get
            {
                return channel;
            }
            set
            {
                channel = value;
            }
        }

        public TU32 TxPower
        {
            get
            {
                return txPower;
            }
            set
            {
                txPower = value;
            }
        }

        public TStringA RegulatoryDomain
        {
            get
            {
                return regulatoryDomain;
            }
            set
            {
                regulatoryDomain = value;
            }
        }

        public HalowAuthenticationMode Authentication
        {
            get
            {
                return authentication;
            }
            set
            {
                authentication = value;
            }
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
                return 17;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetHalowNetworkApInfo";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                return 2;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The two TStringA fields sit first and fourth, between the two TU32 fields;
                // ParseBinaryStream must walk the same sequence, or the numbers would be read from
                // string bytes.
                ssid.ToBinaryStream(writer);
                channel.ToBinaryStream(writer);
                txPower.ToBinaryStream(writer);
                regulatoryDomain.ToBinaryStream(writer);
                // The authentication mode comes last and is written with WriteEnum, not with a
                // ToBinaryStream method of its own.
                Brimeto.Types.Devices.CalrivoSerializeRoot.WriteEnum<HalowAuthenticationMode>(authentication, writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // Each UnPack consumes one field in the order written above; a throw partway
                // through leaves the earlier fields already replaced and the later ones as they
                // were.
                Globals.UnPack(reader, out ssid);
                Globals.UnPack(reader, out channel);
                Globals.UnPack(reader, out txPower);
                Globals.UnPack(reader, out regulatoryDomain);
                // Read with ReadEnum for HalowAuthenticationMode and cast back to that enum, as
                // the last field of the payload.
                authentication = (HalowAuthenticationMode)Brimeto.Types.Devices.CalrivoSerializeRoot.ReadEnum<HalowAuthenticationMode>(reader);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                // Any failure among the five reads ends here, marks the reply Failed and rethrows
                // the original exception.
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Request for function 18 with no payload; the channel list comes back in
    /// GetHalowApChannels_Response.
    /// </summary>
    [Request]
    internal class GetHalowApChannels_Request : DeviceRequest<GetHalowApChannels_Request>
    {
        public const byte Id = 18;

        public GetHalowApChannels_Request()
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
                return 18;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetHalowApChannels";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // Returns 0 rather than the 2 used by every other function in this group; the
                // response for function 18 returns 0 as well.
                return 0;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
        }

        /// <summary>
        /// No fields, so the reply is marked Complete without reading from the stream.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }

    /// <summary>
    /// Reply for function 18 carrying a TArray of TU32 channel numbers, exposed to callers as a
    /// TU32 array.
    /// </summary>
    [Response]
    internal class GetHalowApChannels_Response : DeviceResponse<GetHalowApChannels_Response>
    {
        private TArray<TU32> channels;

        public const byte Id = 18;

        public GetHalowApChannels_Response()
        {
            // An empty TArray is the starting value, so the reply can be serialized or read
            // through Channels before any parse.
            channels = new TArray<TU32>();
        }

        public GetHalowApChannels_Response(TArray<TU32> channels)
        {
            this.channels = channels;
        }

        /// <summary>
        /// Converts between the stored TArray and TU32[] through TArray's explicit operators, as
        /// the Radios properties above do.
        /// </summary>
        public TU32[] Channels
        {
            get
            {
                return (TU32[])channels;
            }
            set
            {
                channels = (TArray<TU32>)value;
            }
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
                return 18;
            }
        }

        public override string Func_Name
        {
            get
            {
                return "GetHalowApChannels";
            }
        }

        public override byte Func_InterfaceId
        {
            get
            {
                return 253;
            }
        }

        public override TU16 DefaultTimeOut
        {
            get
            {
                // Kept at 0 to match the request for the same function.
                return 0;
            }
        }

        public override void ToBinaryStream(System.IO.BinaryWriter writer)
        {
            try
            {
                // The list is the only field, so the payload is exactly what TArray writes.
                channels.ToBinaryStream(writer);
            }
            catch (Exception)
            {
                throw;
            }

        }

        public override void ParseBinaryStream(BinaryReader reader, Int32 count)
        {
            try
            {
                // UnPack replaces the channels field with the list read from the stream; on
                // failure the catch below marks the reply Failed.
                Globals.UnPack(reader, out channels);
                Parsed = ParsedStatus.Complete;
            }
            catch (Exception)
            {
                Parsed = ParsedStatus.Failed;
                throw;
            }
        }
    }
}
