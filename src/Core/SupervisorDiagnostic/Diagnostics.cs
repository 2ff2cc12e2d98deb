/*
 * Defines the request and response pairs for a group of device diagnostic functions: verifying
 * power state transitions, setting and reading a device test mode, setting a power state, clearing
 * a cache for a device filter, listing network adapters and running a test action. Each pair
 * shares one function id, name and interface id 0xfe, so the two halves of a call carry matching
 * identifiers. ToBinaryStream writes a class's fields to a BinaryWriter in a fixed order, and
 * ParseBinaryStream reads them back in that same order. On success ParseBinaryStream records
 * ParsedStatus.Complete; on any failure it records ParsedStatus.Failed and rethrows. Scalar
 * wrappers use their own ToBinaryStream and Globals.UnPack, lists use TArray, and enums go through
 * CalrivoSerializeRoot.WriteEnum and ReadEnum.
 */
using System;
using System.ComponentModel;
using System.IO;

using Brimeto.Types;
using Brimeto.Types.Devices;
using Brimeto.Core.CommonTypes;

namespace Brimeto.Core.SupervisorDiagnostic
{

    /// <summary>
    /// Request that names one device by type and serial and carries a pair of power states, from
    /// and to. Its wire layout is deviceType, deviceSerial, fromState, toSTate, and ToBinaryStream
    /// and ParseBinaryStream must both keep that order.
    /// </summary>
    [Request]
    internal class VerifyDeviceStates_Request : DeviceRequest<VerifyDeviceStates_Request>
    {
        private TU8 deviceType;

        private TU32 deviceSerial;

        /// <summary>
        /// Both state fields hold the XnpInternal enum directly rather than a wire wrapper type.
        /// For that reason they are encoded with CalrivoSerializeRoot.WriteEnum and ReadEnum
        /// instead of a ToBinaryStream call on the field.
        /// </summary>
        private Brimeto.Core.XnpInternal.DevicePowerState fromState;

        private Brimeto.Core.XnpInternal.DevicePowerState toSTate;

        /// <summary>
        /// Gives every field a starting value: fresh TU8 and TU32 instances and None for both
        /// states. A message built this way can be written at once, or used as the target of
        /// ParseBinaryStream.
        /// </summary>
        public VerifyDeviceStates_Request()
        {
            this.deviceType = new TU8();
            this.deviceSerial = new TU32();
            fromState = Brimeto.Core.XnpInternal.DevicePowerState.None;
            toSTate = Brimeto.Core.XnpInternal.DevicePowerState.None;
        }

        /// <summary>
        /// Stores the four arguments exactly as given, with no validation. Any from/to pair is
        /// accepted, including None for either state.
        /// </summary>
        public VerifyDeviceStates_Request(TU8 deviceType, TU32 deviceSerial, Brimeto.Core.XnpInternal.DevicePowerState fromState, Brimeto.Core.XnpInternal.DevicePowerState toSTate)
        {
            this.deviceType = deviceType;
            this.deviceSerial = deviceSerial;
            this.fromState = fromState;
            this.toSTate = toSTate;
        }

        public TU8 DeviceType
        {
            get
            {
                return this.deviceType;
            }
            set
            {
                this.deviceType = value;
            }
        }

        public TU32 DeviceSerial
        {
            get
            {
                return this.deviceSerial;
            }
            set
            {
                this.deviceSerial = value;
            }
        }

        public Brimeto.Core.XnpInternal.DevicePowerState FromState
        {
            get
            {
                return this.fromState;
            }
            set
            {
                this.fromState = value;
            }
        }

        public Brimeto.Core.XnpInternal.DevicePowerState ToSTate
        {
            get
            {
                return this.toSTate;
            }
            set
            {
                this.toSTate = value;
            }
        }

        /// <summary>
        /// The getter is fixed to false, and the DefaultValue(false) attribute agrees with it.
        /// Tools that read that attribute will therefore always see the property at its default.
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
        /// Constant copy of the function id, usable in switch labels and attributes without an
        /// instance. It must stay equal to the value Func_Id returns, and to
        /// VerifyDeviceStates_Response.Id, or the two halves of the call no longer share an
        /// identifier.
        /// </summary>
        public const byte Id = 0x0c;

        public override byte Func_Id
        {
            get { return 0x0c; }
        }
        public override string Func_Name
        {
            get { return "VerifyDeviceStates"; }
        }
        /// <summary>
        /// Every message in this file returns interface id 0xfe, so within this interface Func_Id
        /// alone separates one function from another.
        /// </summary>
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        
        /// <summary>
        /// A new TU16 is built on each read, so callers cannot change the shared value through the
        /// returned instance. This pair returns 34, the same as SetDevicePowerState, while the
        /// test-mode pairs return 2.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(34); }
        }

        /// <summary>
        /// Writes deviceType and then deviceSerial through their own serializers, then the two
        /// states via WriteEnum. The catch rethrows with a bare throw, which keeps the original
        /// stack trace intact.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.deviceType.ToBinaryStream(writer);
                this.deviceSerial.ToBinaryStream(writer);
                // The enums go through CalrivoSerializeRoot rather than BinaryWriter directly, so
                // their encoded width is decided there. ReadEnum on the parse side must use the
                // same enum type to stay aligned.
                CalrivoSerializeRoot.WriteEnum(this.fromState, writer);
                CalrivoSerializeRoot.WriteEnum(this.toSTate, writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the fields in the same order ToBinaryStream writes them. Each Globals.UnPack call
        /// replaces its field through out. If a later read throws, fields read earlier keep their
        /// new values, Parsed becomes Failed and the exception propagates unchanged.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.deviceSerial);
                // No range check happens in this method: whatever ReadEnum returns is cast to
                // DevicePowerState and stored. fromState is read before toSTate because it was
                // written first.
                this.fromState = (XnpInternal.DevicePowerState)CalrivoSerializeRoot.ReadEnum<XnpInternal.DevicePowerState>(reader);
                this.toSTate = (XnpInternal.DevicePowerState)CalrivoSerializeRoot.ReadEnum<XnpInternal.DevicePowerState>(reader);

           
                // Complete is set only after all four reads have returned. A Complete status
                // therefore means every field in this message came from the stream.
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                // Failed is recorded before the rethrow, so a caller that catches the exception
                // can still tell from Parsed that this instance is incomplete.
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response whose entire payload is one TArray of StateTransitionResult entries. The byte
    /// layout is whatever TArray produces for that element type.
    /// </summary>
    [Response]
    internal class VerifyDeviceStates_Response : DeviceResponse<VerifyDeviceStates_Response>
    {
        private TArray<StateTransitionResult> stateTransitionsResults;

        /// <summary>
        /// Starts with an empty list, so ToBinaryStream has a list to write even when nothing has
        /// been assigned.
        /// </summary>
        public VerifyDeviceStates_Response()
        {
            this.stateTransitionsResults = new TArray<StateTransitionResult>();
        }

        public VerifyDeviceStates_Response(TArray<StateTransitionResult> stateTransitionsResults)
        {
            this.stateTransitionsResults = stateTransitionsResults;
        }

        /// <summary>
        /// The field is a TArray, but the property exposes a plain array. The getter and setter
        /// rely on conversions between TArray&lt;StateTransitionResult&gt; and
        /// StateTransitionResult[] in both directions.
        /// </summary>
        public StateTransitionResult[] StateTransitionsResults
        {
            get
            {
                return this.stateTransitionsResults;
            }
            set
            {
                this.stateTransitionsResults = value;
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

        public const byte Id = 0x0c;

        public override byte Func_Id
        {
            get { return 0x0c; }
        }
        public override string Func_Name
        {
            get { return "VerifyDeviceStates"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(34); }
        }

    
        /// <summary>
        /// Hands the whole body to the TArray, which writes the list in its own format.
        /// ParseBinaryStream reads the list back with Globals.UnPack.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.stateTransitionsResults.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // UnPack assigns a new TArray through out, replacing the field rather than filling
                // the existing list. A list set earlier through the property is discarded.
                Globals.UnPack(reader, out this.stateTransitionsResults);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Request carrying a test mode value for one device. Unlike the other device requests here,
    /// testMode comes first in both the constructor and the wire layout, followed by deviceType and
    /// deviceSerial.
    /// </summary>
    [Request]
    internal class SetDeviceTestMode_Request : DeviceRequest<SetDeviceTestMode_Request>
    {
        /// <summary>
        /// Held as a raw TU32 rather than an enum, so it is serialized with its own ToBinaryStream
        /// instead of WriteEnum. Its value passes through without any check.
        /// </summary>
        private TU32 testMode;

        private TU8 deviceType;

        private TU32 deviceSerial;

        /// <summary>
        /// Each field gets a fresh wrapper instance, so a default-built request can be serialized
        /// without first assigning anything.
        /// </summary>
        public SetDeviceTestMode_Request()
        {
            this.testMode = new TU32();
            this.deviceType = new TU8();
            this.deviceSerial = new TU32();
        }

        public SetDeviceTestMode_Request(TU32 testMode, TU8 deviceType, TU32 deviceSerial)
        {
            this.testMode = testMode;
            this.deviceType = deviceType;
            this.deviceSerial = deviceSerial;
        }

        public TU32 TestMode
        {
            get
            {
                return this.testMode;
            }
            set
            {
                this.testMode = value;
            }
        }

        public TU8 DeviceType
        {
            get
            {
                return this.deviceType;
            }
            set
            {
                this.deviceType = value;
            }
        }

        public TU32 DeviceSerial
        {
            get
            {
                return this.deviceSerial;
            }
            set
            {
                this.deviceSerial = value;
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

        public const byte Id = 0x0d;

        public override byte Func_Id
        {
            get { return 0x0d; }
        }
        public override string Func_Name
        {
            get { return "SetDeviceTestMode"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        
        public override TU16 DefaultTimeOut
        {
            // Both halves of the test-mode calls, set and get, report a default timeout of 2. The
            // power state calls report 34.
            get { return new TU16(2); }
        }

        /// <summary>
        /// The write order testMode, deviceType, deviceSerial must match the read order in
        /// ParseBinaryStream. Swapping any two writes would make the reader assign bytes to the
        /// wrong fields and misplace every later value.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.testMode.ToBinaryStream(writer);
                this.deviceType.ToBinaryStream(writer);
                this.deviceSerial.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads in the same three-field order, replacing each field through out. If deviceSerial
        /// fails to read, testMode and deviceType already hold the new values, while Parsed reports
        /// Failed.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.testMode);
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.deviceSerial);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response with an empty body. It carries only the function identity, which it shares with the
    /// request through id 0x0d.
    /// </summary>
    [Response]
    internal class SetDeviceTestMode_Response : DeviceResponse<SetDeviceTestMode_Response>
    {
        public SetDeviceTestMode_Response()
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

        public const byte Id = 0x0d;

        public override byte Func_Id
        {
            get { return 0x0d; }
        }
        public override string Func_Name
        {
            get { return "SetDeviceTestMode"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(2); }
        }

        
        /// <summary>
        /// Writes no bytes. This matches ParseBinaryStream, which reads none.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Reads nothing from the stream and marks the message Complete. The try block has no reads
        /// that could fail, so the Failed branch is reached only if setting Parsed itself throws.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Request that identifies one device by type and serial. Its layout is deviceType followed by
    /// deviceSerial, the same leading pair used by VerifyDeviceStates and SetDevicePowerState.
    /// </summary>
    [Request]
    internal class GetDeviceTestMode_Request : DeviceRequest<GetDeviceTestMode_Request>
    {
        private TU8 deviceType;

        private TU32 deviceSerial;

        public GetDeviceTestMode_Request()
        {
            this.deviceType = new TU8();
            this.deviceSerial = new TU32();
        }

        public GetDeviceTestMode_Request(TU8 deviceType, TU32 deviceSerial)
        {
            this.deviceType = deviceType;
            this.deviceSerial = deviceSerial;
        }

        public TU8 DeviceType
        {
            get
            {
                return this.deviceType;
            }
            set
            {
                this.deviceType = value;
            }
        }

        public TU32 DeviceSerial
        {
            get
            {
                return this.deviceSerial;
            }
            set
            {
                this.deviceSerial = value;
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

        public const byte Id = 0x0e;

        public override byte Func_Id
        {
            get { return 0x0e; }
        }
        public override string Func_Name
        {
            get { return "GetDeviceTestMode"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(2); }
        }

        
        /// <summary>
        /// Writes the type before the serial; ParseBinaryStream must read them back in that order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.deviceType.ToBinaryStream(writer);
                this.deviceSerial.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.deviceSerial);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response to GetDeviceTestMode carrying a list of TestModeInfo entries, serialized as a
    /// single TArray.
    /// </summary>
    [Response]
    internal class GetDeviceTestMode_Response : DeviceResponse<GetDeviceTestMode_Response>
    {
        private TArray<TestModeInfo> testModeInfoList;

        public GetDeviceTestMode_Response()
        {
            // An empty list is the starting value, so a default-built response serializes as an
            // empty list rather than no list at all.
            this.testModeInfoList = new TArray<TestModeInfo>();
        }

        public GetDeviceTestMode_Response(TArray<TestModeInfo> testModeInfoList)
        {
            this.testModeInfoList = testModeInfoList;
        }

        /// <summary>
        /// Exposes the TArray field as TestModeInfo[]. Both directions depend on conversions
        /// between the two types, as in the other list-carrying messages here.
        /// </summary>
        public TestModeInfo[] TestModeInfoList
        {
            get
            {
                return this.testModeInfoList;
            }
            set
            {
                this.testModeInfoList = value;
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

        public const byte Id = 0x0e;

        public override byte Func_Id
        {
            get { return 0x0e; }
        }
        public override string Func_Name
        {
            get { return "GetDeviceTestMode"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(2); }
        }

        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.testModeInfoList.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Replaces testModeInfoList with the list read from the stream. Complete is set
                // only after that read succeeds.
                Globals.UnPack(reader, out this.testModeInfoList);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Request naming one device and a single target power state. The layout is deviceType,
    /// deviceSerial, then the state encoded by WriteEnum.
    /// </summary>
    [Request]
    internal class SetDevicePowerState_Request : DeviceRequest<SetDevicePowerState_Request>
    {
        private TU8 deviceType;

        private TU32 deviceSerial;

        private Brimeto.Core.XnpInternal.DevicePowerState devicePowerState;

        public SetDevicePowerState_Request()
        {
            this.deviceType = new TU8();
            this.deviceSerial = new TU32();
            // None is the starting state, so a default-built request carries None unless
            // DevicePowerState is assigned before it is written.
            devicePowerState = Brimeto.Core.XnpInternal.DevicePowerState.None;
        }

        public SetDevicePowerState_Request(TU8 deviceType, TU32 deviceSerial, Brimeto.Core.XnpInternal.DevicePowerState devicePowerState)
        {
            this.deviceType = deviceType;
            this.deviceSerial = deviceSerial;
            this.devicePowerState = devicePowerState;
        }

        public TU8 DeviceType
        {
            get
            {
                return this.deviceType;
            }
            set
            {
                this.deviceType = value;
            }
        }

        public TU32 DeviceSerial
        {
            get
            {
                return this.deviceSerial;
            }
            set
            {
                this.deviceSerial = value;
            }
        }

        public Brimeto.Core.XnpInternal.DevicePowerState DevicePowerState
        {
            get
            {
                return this.devicePowerState;
            }
            set
            {
                this.devicePowerState = value;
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

        public const byte Id = 0x0f;

        public override byte Func_Id
        {
            get { return 0x0f; }
        }
        public override string Func_Name
        {
            get { return "SetDevicePowerState"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            // Same timeout value as VerifyDeviceStates, which also works with DevicePowerState.
            get { return new TU16(34); }
        }

        /// <summary>
        /// The two wrapper fields are written first, then the enum. ParseBinaryStream mirrors that
        /// order exactly.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.deviceType.ToBinaryStream(writer);
                this.deviceSerial.ToBinaryStream(writer);
                CalrivoSerializeRoot.WriteEnum(this.devicePowerState, writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.deviceType);
                Globals.UnPack(reader, out this.deviceSerial);
                // Reads the state with the same enum type that WriteEnum wrote, so the reader
                // stays aligned with the writer. The result is cast and stored without a range
                // check.
                this.devicePowerState = (Brimeto.Core.XnpInternal.DevicePowerState)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.XnpInternal.DevicePowerState>(reader);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response carrying one DevicePowerState value and no other fields. Its body is exactly what
    /// WriteEnum produces for that enum.
    /// </summary>
    [Response]
    internal class SetDevicePowerState_Response : DeviceResponse<SetDevicePowerState_Response>
    {
        private Brimeto.Core.XnpInternal.DevicePowerState devicePowerState;

        public SetDevicePowerState_Response()
        {
            // None is the starting value, so an unparsed response reports None.
            devicePowerState = Brimeto.Core.XnpInternal.DevicePowerState.None;
        }

        public SetDevicePowerState_Response(Brimeto.Core.XnpInternal.DevicePowerState devicePowerState)
        {
            this.devicePowerState = devicePowerState;
        }

        public Brimeto.Core.XnpInternal.DevicePowerState DevicePowerState
        {
            get
            {
                return this.devicePowerState;
            }
            set
            {
                this.devicePowerState = value;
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

        public const byte Id = 0x0f;

        public override byte Func_Id
        {
            get { return 0x0f; }
        }
        public override string Func_Name
        {
            get { return "SetDevicePowerState"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(34); }
        }

        /// <summary>
        /// The body consists of the enum alone, written through CalrivoSerializeRoot so that
        /// ReadEnum in ParseBinaryStream can decode it.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum(this.devicePowerState, writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // A single read fills the whole message. If it throws, the state keeps its
                // previous value and Parsed is set to Failed.
                this.devicePowerState = (Brimeto.Core.XnpInternal.DevicePowerState)CalrivoSerializeRoot.ReadEnum<Brimeto.Core.XnpInternal.DevicePowerState>(reader);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Request whose only field is a list of DeviceInstance entries used as a filter. The payload
    /// is that one TArray.
    /// </summary>
    [Request]
    internal class ClearOwireCache_Request : DeviceRequest<ClearOwireCache_Request>
    {
        private TArray<DeviceInstance> filterDevices;

        public ClearOwireCache_Request()
        {
            // An empty list is the default. This class does not decide what an empty filter means;
            // it serializes the list as it is.
            this.filterDevices = new TArray<DeviceInstance>();
        }

        public ClearOwireCache_Request(TArray<DeviceInstance> filterDevices)
        {
            this.filterDevices = filterDevices;
        }

        public DeviceInstance[] FilterDevices
        {
            get
            {
                return this.filterDevices;
            }
            set
            {
                this.filterDevices = value;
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

        public const byte Id = 0x10;

        public override byte Func_Id
        {
            get { return 0x10; }
        }
        public override string Func_Name
        {
            get { return "ClearOwireCache"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            // This pair reports a default timeout of 3.
            get { return new TU16(3); }
        }

        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The whole body is the filter list, so its TArray encoding is the complete wire
                // format of this request.
                this.filterDevices.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                Globals.UnPack(reader, out this.filterDevices);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response holding a single TBool, RequireRestart. No other data is sent.
    /// </summary>
    [Response]
    internal class ClearOwireCache_Response : DeviceResponse<ClearOwireCache_Response>
    {
        private TBool requireRestart;

        public ClearOwireCache_Response()
        {
            // A fresh TBool is the starting value, so a default-built response can be written
            // before RequireRestart is set.
            this.requireRestart = new TBool();
        }

        public ClearOwireCache_Response(TBool requireRestart)
        {
            this.requireRestart = requireRestart;
        }

        public TBool RequireRestart
        {
            get
            {
                return this.requireRestart;
            }
            set
            {
                this.requireRestart = value;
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

        public const byte Id = 0x10;

        public override byte Func_Id
        {
            get { return 0x10; }
        }
        public override string Func_Name
        {
            get { return "ClearOwireCache"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(3); }
        }

        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // Writes only the flag. ParseBinaryStream reads it back with Globals.UnPack.
                this.requireRestart.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The flag is the only field, so if this read fails nothing in the message has
                // changed except Parsed.
                Globals.UnPack(reader, out this.requireRestart);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Request with no fields. Both serialization methods move no data, and the function id 0x11
    /// alone identifies it.
    /// </summary>
    [Request]
    internal class GetNetworkAdapters_Request : DeviceRequest<GetNetworkAdapters_Request>
    {
        public GetNetworkAdapters_Request()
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

        public const byte Id = 0x11;

        public override byte Func_Id
        {
            get { return 0x11; }
        }
        public override string Func_Name
        {
            get { return "GetNetworkAdapters"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        /// <summary>
        /// This pair and PerformTestAction both report a default timeout of 0. This class leaves
        /// the meaning of 0 to whatever reads DefaultTimeOut.
        /// </summary>
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(0); }
        }

        
        public override void ToBinaryStream(BinaryWriter writer)
        {
        }

        /// <summary>
        /// Reads no bytes and marks the request Complete, mirroring the empty ToBinaryStream above.
        /// </summary>
        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response carrying a list of NetworkAdapterInfo entries as a single TArray.
    /// </summary>
    [Response]
    internal class GetNetworkAdapters_Response : DeviceResponse<GetNetworkAdapters_Response>
    {
        private TArray<NetworkAdapterInfo> adapters;

        public GetNetworkAdapters_Response()
        {
            this.adapters = new TArray<NetworkAdapterInfo>();
        }

        public GetNetworkAdapters_Response(TArray<NetworkAdapterInfo> adapters)
        {
            this.adapters = adapters;
        }

        /// <summary>
        /// Converts between the TArray field and a plain NetworkAdapterInfo[] in both directions,
        /// like the other list properties in this file.
        /// </summary>
        public NetworkAdapterInfo[] Adapters
        {
            get
            {
                return this.adapters;
            }
            set
            {
                this.adapters = value;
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

        public const byte Id = 0x11;

        public override byte Func_Id
        {
            get { return 0x11; }
        }
        public override string Func_Name
        {
            get { return "GetNetworkAdapters"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(0); }
        }

        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                this.adapters.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The adapter list is replaced, not appended to, when a response is parsed.
                Globals.UnPack(reader, out this.adapters);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Request pairing a TestAction enum with a list of TU32 parameters. The enum is written first,
    /// then the list.
    /// </summary>
    [Request]
    internal class PerformTestAction_Request : DeviceRequest<PerformTestAction_Request>
    {
        private TestAction action;

        /// <summary>
        /// Parameters are untyped TU32 values. No count or meaning is checked for them in this
        /// class, whatever the action.
        /// </summary>
        private TArray<TU32> paramters;

        public PerformTestAction_Request()
        {
            // TestAction.None is the starting action, alongside an empty parameter list.
            action = TestAction.None;
            this.paramters = new TArray<TU32>();
        }

        public PerformTestAction_Request(TestAction action, TArray<TU32> paramters)
        {
            this.action = action;
            this.paramters = paramters;
        }

        public TestAction Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        public TU32[] Paramters
        {
            get
            {
                return this.paramters;
            }
            set
            {
                this.paramters = value;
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

        public const byte Id = 0x12;

        public override byte Func_Id
        {
            get { return 0x12; }
        }
        public override string Func_Name
        {
            get { return "PerformTestAction"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(0); }
        }

        /// <summary>
        /// The enum is written first through WriteEnum, then the parameter list through TArray. A
        /// reader must take them in that order.
        /// </summary>
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                CalrivoSerializeRoot.WriteEnum(this.action, writer);
                this.paramters.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // The action must be read before the list because WriteEnum wrote it first.
                // Reading the TArray first would treat the enum bytes as the start of the list.
                this.action = (TestAction)CalrivoSerializeRoot.ReadEnum<TestAction>(reader);
                // If the parameter list fails to read, action already holds the newly read value
                // while Parsed reports Failed.
                Globals.UnPack(reader, out this.paramters);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }

    /// <summary>
    /// Response carrying a list of TU32 results, encoded entirely by TArray.
    /// </summary>
    [Response]
    internal class PerformTestAction_Response : DeviceResponse<PerformTestAction_Response>
    {
        private TArray<TU32> result;

        public PerformTestAction_Response()
        {
            // Starts with an empty result list, so a default-built response serializes as an empty
            // list.
            this.result = new TArray<TU32>();
        }

        public PerformTestAction_Response(TArray<TU32> result)
        {
            this.result = result;
        }

        public TU32[] Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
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

        public const byte Id = 0x12;

        public override byte Func_Id
        {
            get { return 0x12; }
        }
        public override string Func_Name
        {
            get { return "PerformTestAction"; }
        }
        public override byte Func_InterfaceId
        {
            get { return 0xfe; }
        }
        public override TU16 DefaultTimeOut
        {
            get { return new TU16(0); }
        }

        
        public override void ToBinaryStream(BinaryWriter writer)
        {
            try
            {
                // The result list is the whole body, so its TArray format defines this response's
                // layout.
                this.result.ToBinaryStream(writer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public override void ParseBinaryStream(BinaryReader reader, int count)
        {
            try
            {
                // Replaces the result field with the list read from the stream. Complete follows
                // only if that read succeeds.
                Globals.UnPack(reader, out this.result);

           
                this.Parsed = ParsedStatus.Complete;
            }
            catch (Exception e)
            {
                this.Parsed = ParsedStatus.Failed;
                throw;
            }
        }

    }


}
