using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Focus;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Focus
{
    /// <summary>
    /// Base of an <see cref="ICameraFeatureFocus"/>: keeps the stepper range, the focus state
    /// (raising <see cref="FocusStateChanged"/>) and the focus mode, which it checks before the
    /// driver switches the instrument.
    /// </summary>
    public abstract class CameraFeatureFocusBase : ICameraFeatureFocus
    {
        private readonly object _focusModeLock = new object();
        private volatile FocusState _currentFocusState = FocusState.Idle;
        private FocusMode _focusMode = FocusMode.Manual;

        /// <inheritdoc />
        public event EventHandler<FocusStateChangedEventArgs> FocusStateChanged;

        /// <inheritdoc />
        public CameraFeatureType FeatureType
        {
            get { return CameraFeatureType.Focus; }
        }

        /// <inheritdoc />
        public int MinimalStepperPosition { get; protected set; }

        /// <inheritdoc />
        public int MaximalStepperPosition { get; protected set; }

        /// <inheritdoc />
        public FocusState CurrentFocusState
        {
            get { return _currentFocusState; }
            protected set
            {
                _currentFocusState = value;
                FocusStateChanged?.Invoke(this, new FocusStateChangedEventArgs(value));
            }
        }

        /// <summary>
        /// Current focus mode (initially <see cref="FocusMode.Manual"/>). Setting a supported mode
        /// calls <see cref="ChangeFocusMode"/> and keeps the mode only if that succeeds.
        /// </summary>
        /// <exception cref="NotSupportedModeException">The mode is not among <see cref="ListSupportedFocusModes"/>.</exception>
        public FocusMode FocusMode
        {
            get
            {
                lock (_focusModeLock)
                {
                    return _focusMode;
                }
            }
            set
            {
                if (!ListSupportedFocusModes().Contains(value))
                {
                    throw new NotSupportedModeException($"Focus mode {value} is not supported.");
                }

                lock (_focusModeLock)
                {
                    ChangeFocusMode(value);
                    _focusMode = value;
                }
            }
        }

        /// <inheritdoc />
        public abstract IEnumerable<FocusMode> ListSupportedFocusModes();

        /// <inheritdoc />
        public abstract void SetFocus(int stepperPosition);

        /// <inheritdoc />
        public abstract int GetFocus();

        /// <inheritdoc />
        public abstract void FocusToDistance(double distance);

        /// <inheritdoc />
        public abstract double GetCurrentFocusDistance();

        /// <inheritdoc />
        public abstract IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes();

        /// <inheritdoc />
        public abstract bool IsSupported(CaptureParameterType captureParameterType);

        /// <inheritdoc />
        public abstract ICaptureParameter CreateCaptureParameter(CaptureParameterType type);

        /// <summary>
        /// Switches the instrument to a supported focus mode; throws if that fails.
        /// </summary>
        protected abstract void ChangeFocusMode(FocusMode mode);
    }
}
