/*
 * Part of the stand-in for the instrument (see Program.cs): the restart of the
 * wireless links that applies wireless changes.
 */
using System;
using Brimeto.Core.WirelessNetworking;

namespace Brimeto.Stubs.Instrument
{
    internal sealed partial class InstrumentModel
    {
        /// <summary>
        /// How long the links stay down while the instrument restarts its wireless to apply
        /// wireless changes.
        /// </summary>
        public TimeSpan WirelessRestartTime { get; set; } = TimeSpan.FromMilliseconds(300);
    }

    /// <summary>
    /// The links to the instrument: applying wireless changes at once restarts the wireless,
    /// which drops every link for a while; the clients then come back on their own.
    /// </summary>
    internal sealed partial class Instrument
    {
        private void AddRulesConnection()
        {
            On<ApplyWirelessChanges_Request>((call, request) =>
            {
                if (request.Timeframe == ApplyChangesTimeframe.Immediate)
                {
                    var downtime = Model.WirelessRestartTime;
                    call.Then(() => Server?.DropLinks(downtime));
                }
            });
        }
    }
}
