/*
 * Carries a trace event to listeners together with the trace mask and channel it arrived with; all
 * three are set at construction and stay writable.
 */
using System;

namespace Brimeto.Xnp.Wrapper
{
    internal class ClientTraceEventArgs : EventArgs
    {
        public ClientTraceEventArgs(uint traceMask, ushort channel, Brimeto.Core.Supervisor.Trace_Event traceEvent)
        {
            TraceMask = traceMask;
            TraceChannel = channel;
            TraceEvent = traceEvent;
        }

        public uint TraceMask
        {
            get;
            set;
        }

        public ushort TraceChannel
        {
            get;
            set;
        }

        public Core.Supervisor.Trace_Event TraceEvent
        {
            get;
            set;
        }
    }
}
