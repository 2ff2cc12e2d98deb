/*
 * Codes for supervisor diagnostics: function and event IDs, test actions, console output modes,
 * one-wire bus status and simulated shutdown reasons.
 */
using System;

namespace Brimeto.Core.SupervisorDiagnostic
{
    internal enum FunctionId : byte
    {
        AutoConfigMountedDevices = 1,
        CheckLockedOperatingSystem = 2,
        ResetServiceStatus = 3,
        ReadAllOwire = 4,
        VerifyCapabilitiesWithOWire = 5,
        VerifyMountedDevices = 6,
        GetProtocolVersions = 7,
        GetTransitionErrors = 8,
        ClearTransitionError = 9,
        GetDeviceHandlerStates = 10,
        GetInternalCapabilitiesV2 = 11,
        VerifyDeviceStates = 12,
        SetDeviceTestMode = 13,
        GetDeviceTestMode = 14,
        SetDevicePowerState = 15,
        ClearOwireCache = 16,
        GetNetworkAdapters = 17,
        PerformTestAction = 18,
        RunProcess = 19,
        GetOwireBusStatusAtScan = 20,
        SimulateShutdown = 21,
        RunFileCheck = 22,
    }

    internal enum TestAction : uint
    {
        None = 0x00000000,
        SimulateBatteryCritical = 0x00000001
    }

	internal enum EventId : byte
	{
		RunFileCheckCompleted = 0x01,
		/// <summary>
		/// 0x13 is 19, the same number as FunctionId.RunProcess, while RunFileCheckCompleted 0x01
		/// does not match RunFileCheck 22.
		/// </summary>
		RunProcessCompleted = 0x13
    }

    /// <summary>
    /// Create, Append and Redirect are separate bits, so Append | Redirect is 0x06.
    /// </summary>
    [Flags]
    internal enum ConsoleAppendMode : uint
    {
        None = 0x00000000,
        Create = 0x00000001,
        Append = 0X00000002,
        Redirect = 0X00000004
    }

    /// <summary>
    /// AllOk is 0 and each error is a single bit, although the enum has no Flags attribute.
    /// </summary>
    internal enum OneWireBusStatusFlags : uint
    {
        AllOk = 0x00000000,
        ErrorBusGrounded = 0x00000001,
        DriverIssue = 0x00000002
    }

    internal enum SimulateShutdownReason : uint
    {
        None = 0x00000000,
        BatteryLow = 0x00000001,
        Button = 0x00000002,
        Heat = 0x00000003,
    }

}
