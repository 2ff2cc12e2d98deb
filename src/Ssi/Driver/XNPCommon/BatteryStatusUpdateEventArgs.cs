/*
 * Event data carrying one BatteryStatus, set only by the constructor.
 */
using System;
using Brimeto.Core.Battery;

namespace Brimeto.Ssi.Driver.XNPCommon
{
    internal class BatteryStatusUpdateEventArgs : EventArgs
    {
        public BatteryStatusUpdateEventArgs(BatteryStatus status)
        {
            Status = status;
        }

        public BatteryStatus Status { get; private set; }
    }
}
