/*
 * Byte error codes for client software, critical exceptions, protocol, runtime and timeout
 * failures, each set with None at 0.
 */
using System;

namespace Brimeto.Core.Error
{
    /// <summary>
    /// Client software is defined as any software on client side doing calls to Supervisor.
    /// </summary>
    internal enum ClientSwErrorCode : byte
    {
        /// <summary>
        /// OutOfMemory is 0x05 here but 0x01 in CriticalExceptionErrorCode and 0x03 in
        /// RuntimeErrorCode, so a raw byte has meaning only together with the enum it came from.
        /// </summary>
        None = 0x00,
        UnspecifiedError = 0x01,
        InvalidParameter = 0x02,
        NotImplemented = 0x03,
        Exception = 0x04,
        OutOfMemory = 0x05,
    }

    internal enum CriticalExceptionErrorCode : byte
    {
        None = 0x00,
        OutOfMemory = 0x01,
        NullPointer = 0x02,
        DivisionByZero = 0x03,
    }

    internal enum ProtocolErrorCode : byte
    {
        None = 0x00, 
        Failed = 0x01, 
        Timeout = 0x02, 
        Checksum = 0x03,
        AccessDenied = 0x04, 
        UnknownInterface = 0x05, 
        UnknownFunction = 0x06, 
        FunctionNotSupported = 0x07, 
        ParameterNotSupported = 0x08, 
        /// <summary>
        /// No member has 0x09; ParameterNotSupported 0x08 is followed directly by 0x0A.
        /// </summary>
        ParameterOutOfRange = 0x0A, 
        InvalidParameterCombination = 0x0B,
        DeviceNotRegistered = 0x0C, 
        DeviceAlreadyRegistered = 0x0D, 
        RegistrationAborted = 0x0E, 
        ActorNotRegistered = 0x0F,
        WrongCounter = 0x10, 
        ResponseUnpackFailed = 0x11, 
        UnknownMessageType = 0x12, 
        InvalidDataOffset = 0x13,
        StateNotSupported = 0x14, 
        IllegalStateChange = 0x15, 
        UpdatingInstrumentLocked = 0x16,
        SessionAlreadyCreated = 0x17,
        SessionDoesNotExist = 0x18,

        /// <summary>
        /// From 0x19 on, the codes cover access locking, unlock keys, PIN/PUK and lowest-allowed
        /// firmware version checks, with no gaps up to 0x20.
        /// </summary>
        InstrumentAccessLocked =0x19,
        InvalidUnlockKey = 0x1A,
        InvalidPukCode = 0x1B,
        InstrumentPinPukLocked = 0x1C,
        LowestAllowedFwVersionFailure = 0x1D,
        LowestAllowedFwVersionTagIsEmpty = 0x1E,
        LowestAllowedFwVersionLowerThanCurrent = 0x1F,
        LowestAllowedFwVersionTagNotAllowed = 0x20
    }

    internal enum RuntimeErrorCode : byte
    {
        None = 0x00, 
        ParameterOutOfRange = 0x01, 
        NotImplemented = 0x02, 
        OutOfMemory = 0x03, 
        UnknownException = 0x04, 
        LostAngle = 0x05, 
        NoConnection = 0x06, 
        ServiceLogFull = 0x07,
        OneWireReadFailed = 0x08,
    }

    /// <summary>
    /// Codes for steps that ran out of time, numbered 0x01 to 0x04 after None.
    /// </summary>
    internal enum TimeoutCode : byte
    {
        None = 0x00, 
        PositioningAccuracyNotReached = 0x01, 
        CaptureImage = 0x02, 
        PositioningComplete = 0x03, 
		StabilizeTilt = 0x04, 
    }
}
