/*
 * Shared enums for trace severity, trace output channels, access levels, and capability type and
 * status, each member pinned to an explicit value.
 */
using System;
using Brimeto.Core.Core;

namespace Brimeto.Core.CommonTypes
{
    internal enum Severity : byte
    {
        Info = 1,
        Warning = 2,
        Error = 3,
    }

    [Flags]
    internal enum TraceStream : byte
    {
        None = 0x00,

        Event = 0x01, // console/info channel (output stream)
        File = 0x02,  // file channel (for storing)

        /// <summary>
        /// Both is 0x01 | 0x02 = 0x03, the value that selects the console and file channels
        /// together.
        /// </summary>
        Both = Event | File,
    }

    internal enum InstrumentAccessLevel : byte
    {
        /// <summary>
        /// Levels rise from Locked at 0 to Admin at 100, with gaps between the numbers.
        /// </summary>
        Locked = 0,
        User = 1,
        UdpUser = 18,
        Trace = 20,
        Service = 50,
        Device = 80,
        Admin = 100,
    }

    internal enum CapabilityType : uint
    {
        None = 0x00000000,
        Functional = 0x00000001,
        Hardware = 0x00000002,
        Option = 0x00000003,
        Device = 0x00000004,

        // Extended
        Internal = 0x00000005,
        Main = 0x00000006,
    }

    internal enum CapabilityStatus : byte
    {
        InvalidValue = 0x00,

        Ok = 0x01,
        NotOk = 0x02,
        Na = 0x03,
    }
}
