using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Tilt;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Tilt
{
    /// <summary>
    /// Base of an <see cref="ISsiTilt"/> implementation: keeps the streaming state and raises the
    /// tilt events; the driver reads the instrument.
    /// </summary>
    public abstract class SsiTiltBase : ISsiTilt
    {
        private volatile StreamingState _streamingState = StreamingState.Stopped;

        /// <inheritdoc />
        public event EventHandler<TiltChangedEventArgs> TiltChanged;

        /// <inheritdoc />
        public event EventHandler<TiltStateChangedEventArgs> TiltStateChanged;

        /// <inheritdoc />
        public virtual InterfaceType InterfaceType
        {
            get { return InterfaceTypeCommon.Tilt; }
        }

        /// <inheritdoc />
        public StreamingState StreamingState
        {
            get { return _streamingState; }
            protected set { _streamingState = value; }
        }

        /// <inheritdoc />
        public abstract IEnumerable<TiltState> ListSupportedTiltStates();

        /// <inheritdoc />
        public abstract LevelTilt GetTilt();

        /// <inheritdoc />
        public abstract void StartStreamingTiltValues();

        /// <inheritdoc />
        public abstract void StopStreamingTiltValues();

        /// <summary>
        /// Raises <see cref="TiltChanged"/>.
        /// </summary>
        protected virtual void OnTiltChanged(TiltChangedEventArgs e)
        {
            TiltChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises <see cref="TiltStateChanged"/>.
        /// </summary>
        protected virtual void OnTiltStateChanged(TiltStateChangedEventArgs e)
        {
            TiltStateChanged?.Invoke(this, e);
        }
    }
}
