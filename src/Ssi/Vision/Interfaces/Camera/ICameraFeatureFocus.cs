using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Focus;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// Focus control of a camera, by stepper position or by distance.
    /// </summary>
    public interface ICameraFeatureFocus : ICameraFeature
    {
        /// <summary>
        /// Raised whenever <see cref="CurrentFocusState"/> is set, including when the instrument
        /// reports that an automatic focus completed.
        /// </summary>
        event EventHandler<FocusStateChangedEventArgs> FocusStateChanged;

        /// <summary>
        /// Lowest stepper position accepted by <see cref="SetFocus"/>.
        /// </summary>
        int MinimalStepperPosition { get; }

        /// <summary>
        /// Highest stepper position accepted by <see cref="SetFocus"/>.
        /// </summary>
        int MaximalStepperPosition { get; }

        /// <summary>
        /// Whether the focus is moving.
        /// </summary>
        FocusState CurrentFocusState { get; }

        /// <summary>
        /// Current focus mode; setting it switches the instrument's focus mode.
        /// </summary>
        /// <exception cref="NotSupportedModeException">The mode is not among <see cref="ListSupportedFocusModes"/>.</exception>
        FocusMode FocusMode { get; set; }

        /// <summary>
        /// The focus modes the camera supports.
        /// </summary>
        IEnumerable<FocusMode> ListSupportedFocusModes();

        /// <summary>
        /// Moves the focus to a stepper position.
        /// </summary>
        void SetFocus(int stepperPosition);

        /// <summary>
        /// The current stepper position.
        /// </summary>
        int GetFocus();

        /// <summary>
        /// Focuses to a distance in metres (<see cref="double.MaxValue"/> for infinity).
        /// </summary>
        void FocusToDistance(double distance);

        /// <summary>
        /// The distance in metres the focus is set to.
        /// </summary>
        double GetCurrentFocusDistance();
    }
}
