using System;

namespace Brimeto.Ssi.Interfaces.Tilt
{
    /// <summary>
    /// Carries a new tilt reading of <see cref="ISsiTilt.TiltChanged"/>.
    /// </summary>
    public class TiltChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TiltChangedEventArgs"/> class.
        /// </summary>
        /// <param name="levelTilt">The new reading.</param>
        public TiltChangedEventArgs(LevelTilt levelTilt)
        {
            if (levelTilt == null)
            {
                throw new ArgumentNullException(nameof(levelTilt));
            }
            LevelTilt = levelTilt;
        }

        /// <summary>Gets the new reading.</summary>
        public LevelTilt LevelTilt { get; }
    }

    /// <summary>
    /// Carries the new state of the tilt sensor of <see cref="ISsiTilt.TiltStateChanged"/>.
    /// </summary>
    public class TiltStateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TiltStateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="state">The new state.</param>
        public TiltStateChangedEventArgs(TiltState state)
        {
            State = state;
        }

        /// <summary>Gets the new state of the tilt sensor.</summary>
        public TiltState State { get; }
    }
}
