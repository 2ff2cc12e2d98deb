/*
 * Codes for the supervisor interface: its function and event IDs and the values that go with them
 * for capabilities, client registration, tracing, states, network, session and server events,
 * radio links, LED patterns, process failure handling and event subscriptions. Several enums use
 * similar names with different numbers, such as EventId and SubscriptionType or StateId and
 * LedPatternType, so a value of one cannot be cast to the other.
 */
using System;

namespace Brimeto.Core.Supervisor
{
    internal enum FunctionId : byte
    {
        Subscribe = 1,
        GetDeviceInfo = 2,
        RegisterDevice = 3,
        RegisterClientToDevice = 4,
        UnregisterDevice = 5,
        /// <summary>
        /// TraceSettings 7 is listed before UnregisterClientFromDevice 6; together the function IDs
        /// cover 1 to 53 with no gaps.
        /// </summary>
        TraceSettings = 7,
        UnregisterClientFromDevice = 6,

        GetDeviceFirmwareVersions = 8,

        RegisterClientToSupervisor = 9,
        UnregisterClientFromSupervisor = 10,
        GetClientInfo = 11,
        TrafficLog = 12,
        GetTrafficSettings = 13,
        CollectLogData = 14,
        GetCapabilities = 15,
        UnlockAccessLevel = 16,
        SetState = 17,        
        GetState = 18,

        RebootDevice = 19,
        GetInstrumentInfo = 20,
        SetUsbPortsPower = 21,
        GetUsbPositions = 22,
        GetDeviceState = 23,

        CreateSession = 24,
        ResumeSession = 25,
        JoinSession = 26,
        TryTerminateSession = 27,
        GetSessionInfo = 28,
        AbandonSession = 29,
        GetCapabilitiesV2 = 30,

        GetUnlockAccessCode = 31,
        GetCapabilitiesEx = 32,

        SetSystemTime = 33,
        GetSystemTime = 34,

        ReadDeviceTraceSettings = 35,
        DeviceTraceMaskBitInformation = 36,
        StoreDeviceTraceStartSettings = 37,
        ClearDeviceStoredTraceSettings = 38,

        GetLinkAdapters = 39,
        SetActiveRadio = 40,
        GetActiveRadio = 41,

        ClearLogData = 42,

        RegisterClientToSupervisor2 = 43,

        CapabilityRootCause = 44,

        TryUnlockWithPin = 45,
        UnlockWithPuk = 46,
        GetLowestAllowedFwVersion = 47,
        SetLowestAllowedFwVersion = 48,

        GetNextServiceDate = 49,
        SetNextServiceDate = 50,
        GetHwWarrantyDate = 51,
        SetHwWarrantyDate = 52,
        VerifyConfiguration = 53,
    } 

    /// <summary>
    /// These event numbers differ from the subscription values for the same topic; Network is 3
    /// here but 0x01 in SubscriptionType and SubscriptionFlag.
    /// </summary>
    internal enum EventId : byte
    {
        Trace = 1,
        Log = 2,
        Network = 3,
        Server = 4,
        StateChange = 5,
        Session = 6,
        DeviceStateChange = 7,
    }

    internal enum CapabilityStatusType : byte
    {
        None = 0x00,
        Valid = 0x01,
        FactoryCalibration = 0x02,
        UserCalibration = 0x03,
    }

    /// <summary>
    /// Seven independent bits, 0x01 to 0x40, that can be set together; for example
    /// AlreadyRegistered | SameName is 0x03.
    /// </summary>
    [Flags]
    internal enum ClientRegisterErrorFlags : byte
    {
        None = 0x00,
        AlreadyRegistered = 0x01,
        SameName = 0x02,
        SameAddess = 0x04,
        Unlocked = 0x08,
        PinPukEnabled = 0x10,
        PinLocked = 0x20,
        PukLocked = 0x40,
    }

    [Flags]
    internal enum TraceMaskSupervisorChannel : uint
    {
        None = 0x00000000,
        Registrations = 0x00000001,     // client/device registrations
        PowerStates = 0x00000002,		//DEPRECATED
        LowLevel = 0x00000004,
        ExDebug1 = 0x00000008,
        ExDebug2 = 0x00000010,
        ExDebug3 = 0x00000020,
        ExDebug4 = 0x00000040,
    }

    /// <summary>
    /// 0x08 is unused, Update is 0x09 and Idle sits apart at 0xFE.
    /// </summary>
    internal enum StateId : byte
    {
        None = 0x00,
        Off = 0x01,
        Boot = 0x02, 
        Configure = 0x03, 
        PowerSave = 0x04,
        ShutDown = 0x05,
        Run = 0x06, 
        Service = 0x07,
        Update = 0x09,
        Idle = 0xFE,
    }

    internal enum StateChangeEventReason : uint
    {
        LeftFromState = 0x00000001,
        EnteredToState = 0x00000002,
    }

    internal enum NetworkEventReason : byte
    {
        None = 0x00,
        DeviceRegisteredToSupervisor = 0x01, 
        ClientRegisteredToSupervisor = 0x02,
        DeviceUnregisteredFromSupervisor = 0x03, 
        ClientUnregisteredFromSupervisor = 0x04,
        ClientRegisteredToDevice = 0x05, 
        ClientUnregisteredFromDevice = 0x06, 
        /// <summary>
        /// The reasons jump from 0x06 to 0x09, leaving 0x07 and 0x08 unused.
        /// </summary>
        DeviceReachedInstrumentState = 0x09,
    }

    internal enum ServerEventReason : uint
    {
        CapabilitiesChanged = 0x00000001,
    }

    internal enum DeviceStateChangeEventReason : uint
    {
        EnteredToState = 0x00000001,
    }

    internal enum SessionClientType : uint
    {
        Unknown = 0x00000000,
        Owner = 0x00000001,     // A connection which creates a new session
        Internal = 0x00000002,     // An internal connection created by a device
        PassiveJoin = 0x00000003,     // A connection which joins an existing session as a non-elevated client
        UserJoin = 0x00000004,
        ElevatedJoin = 0x00000005,     // A connection which joins an existing session as an elevated client
    }

    internal enum SessionEventReason : uint
    {
        None = 0x00000000,
        ClientTemporaryGone = 0x00000001,
        ClientAbandonedSession = 0x00000002,
        ClientJoinedSession = 0x00000003,
        SessionClosed = 0x00000004,
        SessionChangedOwner = 0x00000005,
        SessionCreated = 0x00000006,
        ClientSessionKick = 0x00000007,
    }

    /// <summary>
    /// Wired links use 0x01 and 0x02; each wireless link sets the 0x80 bit plus one distinct low
    /// bit (0x81, 0x82, 0x84, 0x88), and Any at 0xFF includes all of them.
    /// </summary>
    internal enum LinkTypes : byte
    {
        Invalid = 0x00,
        Usb = 0x01,
        Ethernet = 0x02,
        Bluetooth = 0x81,
        WiFi = 0x82,
        Cirronet = 0x84,
        HaLow = 0x88,
        Any = 0xFF,
    }

    /// <summary>
    /// The numbers differ from StateId: StateRun is 5 here, but Run is 6 there. Radio blinks start
    /// at 0x32 (50), actions at 0x64 (100) and battery modes at 0x96 (150).
    /// </summary>
    internal enum LedPatternType :uint
    {
        None							= 0x00000000,
        StateOff						= 0x00000001,  
        StateBoot						= 0x00000002,
        StateConfigure					= 0x00000003,
        StatePowerSave					= 0x00000004,
        StateRun						= 0x00000005,
        StateService					= 0x00000006,
        StateUpdate						= 0x00000007,
        StateIdle						= 0x00000008,
        RadioCirronetBlink				= 0x00000032,
        RadioWifiBlink					= 0x00000033,
        RadioHalowBlink					= 0x00000034,
        ActionChangeRadio				= 0x00000064,
        ActionShuttingDown			    = 0x00000065,
        ModeBatteryWarning				= 0x00000096,
        ModeBatteryCritical				= 0x00000097,
    }

    internal enum ProcessFailAct : byte
    {
        Nothing = 0x00,
        Restart = 0x01,
        AlternativeParams = 0x02,
    }

    /// <summary>
    /// MatchNameCollision is the only bit defined.
    /// </summary>
    [Flags]
    internal enum RegClientFlags : uint  // Avoid ambiguity between clients
    {
        None = 0x00000000, // No flags
        MatchNameCollision = 0x00000001, /* If set, device is asked to search for
                                            same name although the name string is unique.
                                            */
    }

    /// <summary>
    /// Network, Trace and Log are bits 0x01, 0x02 and 0x04, but Server 0x05, StateChange 0x06 and
    /// Session 0x07 are also combinations of those bits. Server tested with HasFlag(Network) or
    /// HasFlag(Log) returns true, so the non-flag members are told apart only by comparing the
    /// whole value.
    /// </summary>
    [Flags]
    internal enum SubscriptionType : byte
    {
        None = 0x00,

        // Flags
        Network = 0x01,        // NETW
        Trace = 0x02,        // TRACE
        Log = 0x04,        // LOG / SUPLOG

        // Non flags
        Server = 0x05,        // Indications from Supervisor
        StateChange = 0x06,
        Session = 0x07,
        DeviceStateChange = 0x08,
        PowerChange = 0x09,
    }

    internal enum SubscriptionCommand : byte
    {
        None = 0x00,
        Subscribe = 0x01,
        Unsubscribe = 0x02,
        SubscribeFlags = 0x03,
        UnsubscribeFlags = 0x04,
    }

    /// <summary>
    /// Unlike SubscriptionType, each member is a distinct bit from 0x01 to 0x80, so any set of
    /// subscriptions fits in one byte without clashes.
    /// </summary>
    [Flags]
    internal enum SubscriptionFlag : byte
    {
        None = 0x00,

        // Flag Subscriptions
        Network = 0x01,          // See enum NetworkEventReason for possible reasons on receiving end
        Trace = 0x02,            // See enum TraceMaskSupervisorChannel for possible traces on receiving end
        Log = 0x04,

        // Non Flag Subscriptions
        DeviceStateChange = 0x08, // See enum DeviceStateChangeEventReason for possible reasons on receiving end

        Server = 0x10,            
        StateChange = 0x20,      
        Session = 0x40,          

        PowerChange = 0x80,       
    }
}
