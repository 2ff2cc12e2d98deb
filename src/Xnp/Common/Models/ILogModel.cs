/*
 * Contract for a log model with settable status and log messages, each paired with a plain change
 * event.
 */
using System;
using Brimeto.Xnp.Common.HelpClasses;

namespace Brimeto.Xnp.Common.Models
{
    internal interface ILogModel
    {
        LogMessage StatusString { get; set; }

        LogMessage LogString { get; set; }

        event EventHandler StatusStringChanged;

        event EventHandler LogStringChanged;
    }
}
