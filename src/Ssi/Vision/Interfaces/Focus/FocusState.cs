using System;

namespace Brimeto.Ssi.Interfaces.Vision.Focus
{
    /// <summary>
    /// Whether a camera's focus is moving.
    /// </summary>
    public enum FocusState
    {
        /// <summary>The focus is at rest.</summary>
        Idle = 0,

        /// <summary>The focus is moving.</summary>
        Busy = 1,

        /// <summary>An automatic focus has just completed.</summary>
        Complete = 2,
    }

    /// <summary>
    /// Data of the focus-state event of a camera's focus feature.
    /// </summary>
    public class FocusStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the event data.
        /// </summary>
        public FocusStateChangedEventArgs(FocusState focusState)
        {
            FocusState = focusState;
        }

        /// <summary>
        /// The new focus state.
        /// </summary>
        public FocusState FocusState { get; }
    }
}
