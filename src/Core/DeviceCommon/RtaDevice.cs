/*
 * Function, event, bounce-mode, task-type, background-task and query-status codes for the common
 * device interface.
 */
using System;
using Brimeto.Core.Core;

namespace Brimeto.Core.DeviceCommon
{
    internal enum FunctionId : byte
    {
        Bounce = 210,
        StartStreamWithData = 211,
        StopStreamWithData = 212,
        StopCommand = 216,

        /// <summary>
        /// The 2xx function numbers are listed out of order (217, 220, 237, 218 and so on); the low
        /// numbers 1 to 5 below form a separate group.
        /// </summary>
        Stop = 217,
        ReadTraceSettings = 220,
        TraceMaskBitInformation = 237,
        SendLocallyStoredTrace = 218,
        ClearLocallyStoredTrace = 219,
        StoreTraceStartSettings = 221,
        ClearStoredTraceSettings = 222,

        SetClientBounceMode = 1,
        SendServiceLogEntries=2,
        ClearServiceLogEntries=3,
        WriteServiceLogEntry=4,
        QueryRequestStatus=5,
    }

    internal enum EventId : byte
    {
        BounceExpired = 1,
        ServiceLogEntry = 2,

        StreamWithData = 203,
        /// <summary>
        /// Uses the same number, 216, as FunctionId.StopCommand.
        /// </summary>
        StopCommandEvent = 216,
    }

    internal enum BounceMode : uint
    {
        NoBounce = 0x00000000,
        Single = 0x00000001,
        Continuous = 0x00000002,
    }

    internal enum TaskType : uint
    {
        Command = 0x00000001,
        Background = 0x00000002,
        AutomaticTargetRecognition = 0x00000004,
        /// <summary>
        /// All = 0xFF includes the three defined bits 0x01, 0x02 and 0x04.
        /// </summary>
        All = 0x000000FF,
    }

    internal enum BackgroundTaskId : uint
    {
        Tracking = 0x00000001,
        Video = 0x00000002,
    }

    internal enum QueryStatus : ushort
    {
        None = 0x0000,
        Present = 0x0001,
        NotFound = 0x0002,
    }
}
