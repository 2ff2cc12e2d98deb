using System;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.DriverCommon.Interfaces.TotalStation
{
    /// <summary>
    /// Base of a driver's <see cref="ISsiIdleAngles"/> that runs the public calls one at a time:
    /// each public method takes a lock and calls its protected <c>…Synchronized</c> counterpart.
    /// </summary>
    public abstract class SynchronizedSsiIdleAnglesBase : ISsiIdleAngles
    {
        private readonly object _callLock = new object();
        private readonly object _stateLock = new object();
        private StreamingState _currentStreamingState = StreamingState.NoConnection;

        /// <summary>
        /// Creates the interface in state <see cref="StreamingState.NoConnection"/>.
        /// </summary>
        protected SynchronizedSsiIdleAnglesBase()
        {
        }

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.IdleAngles"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.IdleAngles; }
        }

        /// <summary>
        /// The streaming state. Setting a different value raises <see cref="StreamingStateChanged"/>.
        /// </summary>
        public StreamingState CurrentStreamingState
        {
            get
            {
                lock (_stateLock)
                {
                    return _currentStreamingState;
                }
            }
            protected set
            {
                StreamingState oldState;
                lock (_stateLock)
                {
                    oldState = _currentStreamingState;
                    _currentStreamingState = value;
                }

                if (oldState != value)
                {
                    var handler = StreamingStateChanged;
                    if (handler != null)
                    {
                        handler(this, new StateChangedEventArgs<StreamingState>(oldState, value));
                    }
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler<StateChangedEventArgs<StreamingState>> StreamingStateChanged;

        /// <inheritdoc />
        public event EventHandler<IdleAnglesEventArgs> IdleAnglesChanged;

        /// <inheritdoc />
        public void StartStreamingIdleAngles()
        {
            lock (_callLock)
            {
                StartStreamingIdleAnglesSynchronized();
            }
        }

        /// <inheritdoc />
        public void StopStreamingIdleAngles()
        {
            lock (_callLock)
            {
                StopStreamingIdleAnglesSynchronized();
            }
        }

        /// <inheritdoc />
        public SphericalAngles GetIdleAngles()
        {
            lock (_callLock)
            {
                return GetIdleAnglesSynchronized();
            }
        }

        /// <summary>
        /// Starts streaming; called under the lock.
        /// </summary>
        protected abstract void StartStreamingIdleAnglesSynchronized();

        /// <summary>
        /// Stops streaming; called under the lock.
        /// </summary>
        protected abstract void StopStreamingIdleAnglesSynchronized();

        /// <summary>
        /// Returns the current direction; called under the lock.
        /// </summary>
        protected abstract SphericalAngles GetIdleAnglesSynchronized();

        /// <summary>
        /// Raises <see cref="IdleAnglesChanged"/>.
        /// </summary>
        /// <param name="sender">The sender passed to the handlers.</param>
        /// <param name="e">The new direction.</param>
        protected virtual void OnIdleAnglesChanged(object sender, IdleAnglesEventArgs e)
        {
            var handler = IdleAnglesChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
