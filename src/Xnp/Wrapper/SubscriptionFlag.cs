using System;

namespace Brimeto.Xnp.Wrapper
{
    /// <summary>
    /// Supervisor notifications a client subscribes to with Prepare and Subscribe.
    /// </summary>
    [Flags]
    internal enum SubscriptionFlag : uint
    {
        None = 0x00,
        Diagnostics = 0x01,
        Sats = 0x02,
        PlotCompleted = 0x04,
        FwStateChanged = 0x08,
    }
}
