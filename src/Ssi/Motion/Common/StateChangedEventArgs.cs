using System;

namespace Brimeto.Ssi.Interfaces
{
    /// <summary>
    /// Reports that the state of an operation (turning, measuring, tracking, searching …) changed.
    /// </summary>
    /// <typeparam name="TState">The state enumeration of the operation.</typeparam>
    public class StateChangedEventArgs<TState> : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        /// <param name="oldState">The state before the change.</param>
        /// <param name="newState">The state after the change.</param>
        public StateChangedEventArgs(TState oldState, TState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        /// <summary>
        /// The state before the change.
        /// </summary>
        public TState OldState { get; private set; }

        /// <summary>
        /// The state after the change.
        /// </summary>
        public TState NewState { get; private set; }
    }
}
