using System;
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
        private volatile StreamingState _currentStreamingState = StreamingState.NoConnection;

        /// <summary>
        /// Identifies the interface as <see cref="InterfaceTypeTotalStation.IdleAngles"/>.
        /// </summary>
        public InterfaceType InterfaceType
        {
            get { return InterfaceTypeTotalStation.IdleAngles; }
        }

        /// <summary>
        /// The streaming state; it starts as <see cref="StreamingState.NoConnection"/>.
        /// </summary>
        public StreamingState CurrentStreamingState
        {
            get { return _currentStreamingState; }
            protected set { _currentStreamingState = value; }
        }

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
