using System;

namespace Brimeto.Core.Battery
{
    /// <summary>
    /// Carries the battery status that changed.
    /// </summary>
    internal class BatteryStatusEventArgs : EventArgs
    {
        public BatteryStatusEventArgs(BatteryStatus status)
        {
            Status = status;
        }

        public BatteryStatus Status { get; private set; }
    }

    /// <summary>
    /// Tells whether power change events are now subscribed to.
    /// </summary>
    internal class SubscribeToPowerChangeEventsEventArgs : EventArgs
    {
        public SubscribeToPowerChangeEventsEventArgs(bool subscribe)
        {
            Subscribe = subscribe;
        }

        public bool Subscribe { get; private set; }
    }
}
