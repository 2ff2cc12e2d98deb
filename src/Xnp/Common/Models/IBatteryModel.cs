/*
 * Contract for a battery model with a settable Status and a subscription flag. Each is paired with
 * a change event carrying its own event-argument type.
 */
using System;
using Brimeto.Core.Battery;

namespace Brimeto.Xnp.Common.Models
{
    internal interface IBatteryModel
    {
        event EventHandler<BatteryStatusEventArgs> BatteryStatusChanged;

        event EventHandler<SubscribeToPowerChangeEventsEventArgs> SubscribeToPowerChangeEventsChanged;

        BatteryStatus Status { get; set; }

        bool SubscribeToPowerChangeEvents { get; set; }
    }
}
