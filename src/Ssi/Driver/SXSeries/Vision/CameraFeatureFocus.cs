/*
 * Focus feature for an SX-series camera that forwards stepper moves, distance focusing and mode
 * changes to the instrument. The stepper limits are copied from the instrument once, at
 * construction. SetFocus and FocusToDistance refuse to start while the state is Busy, set Busy for
 * the call and reset Idle in a finally block, so the state returns to Idle on success and on
 * failure. InjectFocusState lets other code set the state directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Sally.ServoFocus;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Focus;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using FocusMode = Brimeto.Ssi.Interfaces.Vision.Focus.FocusMode;

namespace Brimeto.Ssi.Driver.SXSeries.Vision
{
    internal class CameraFeatureFocus : CameraFeatureFocusBase
    {
        private readonly SXSeriesSensor _sensor;
        private readonly CameraBase _camera;

        public CameraFeatureFocus(SXSeriesSensor sensor, CameraBase camera)
        {
            _sensor = sensor;
            _camera = camera;

            // Read only here, so the range checks in SetFocus use the limits as they were when the
            // feature was created.
            MinimalStepperPosition = _sensor.Instrument.ServoFocusLimitMin;
            MaximalStepperPosition = _sensor.Instrument.ServoFocusLimitMax;
        }


        /// <summary>
        /// Get the list of focus modes support by the device.
        /// </summary>
        /// <returns>The list of supported focus modes.</returns>
        public override IEnumerable<FocusMode> ListSupportedFocusModes()
        {
            return new[]
            {
                FocusMode.Manual,
                FocusMode.Auto
            };
        }

        /// <summary>
        /// Focus to specific stepper position.
        /// </summary>
        /// <param name="stepperPosition">The stepper position.</param>
        public override void SetFocus(int stepperPosition)
        {
            _sensor.CheckConnected();

            // The busy check sits before the try, so a rejected call does not reset the state of
            // the focus already running.
            if (CurrentFocusState == FocusState.Busy)
            {
                throw new SensorBusyException("Camera is already focusing");
            }

            CurrentFocusState = FocusState.Busy;
            try
            {
                // Range checks sit inside the try so the finally still restores Idle; both bounds
                // are inclusive, so a position equal to MaximalStepperPosition is passed on.
                if (stepperPosition > MaximalStepperPosition)
                {
                    throw new ArgumentOutOfRangeException(nameof(stepperPosition),
                        $"Value ({stepperPosition}) must not be bigger than maximum ({MaximalStepperPosition}).");
                }
                if (stepperPosition < MinimalStepperPosition)
                {
                    throw new ArgumentOutOfRangeException(nameof(stepperPosition),
                        $"Value ({stepperPosition}) must not be smaller than minimum ({MinimalStepperPosition}).");
                }

                _sensor.Instrument.StepToPosition(stepperPosition);

            }
            catch (Exception exc)
            {
                // Range errors go through the same logging path as instrument errors.
                _sensor.LogAndThrowException(Logger.GetMethodName(), exc);
            }
            finally
            {
                CurrentFocusState = FocusState.Idle;
            }
        }

        /// <summary>
        /// Get the stepper position of the feature.
        /// </summary>
        /// <returns>The information whether the stepper position</returns>
        public override int GetFocus()
        {
            _sensor.CheckConnected();

            int stepPos;
            _sensor.Instrument.GetCurrentStepperPosition(out stepPos);

            return stepPos;
        }

        protected override void ChangeFocusMode(FocusMode mode)
        {
            // Any mode other than Auto is sent as Manual, tagged with this camera and the camera
            // requester.
            _sensor.Instrument.SetFocusMode(mode == FocusMode.Auto ? Sally.ServoFocus.FocusMode.Auto : Sally.ServoFocus.FocusMode.Manual, _camera.CameraInfo, SXSeriesInstrument.FocusRequester.Camera);
        }

        /// <summary>
        /// Focus to specific distance.
        /// </summary>
        /// <param name="distance">The distance in meters to move at most.  Must be greater than 0. double.maxvalue for infinity.</param>
        public override void FocusToDistance(double distance)
        {
            _sensor.CheckConnected();

            if (CurrentFocusState == FocusState.Busy)
            {
                throw new SensorBusyException("Camera is already focusing");
            }

            // This check comes before Busy is set, so an invalid distance leaves the state
            // unchanged; 0 passes it.
            if (distance < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(distance), $"Value ({distance}) must not be smaller than 0.");
            }

            CurrentFocusState = FocusState.Busy;
            try
            {
                _sensor.Instrument.FocusToDistance(distance, _camera.CameraInfo);
            }
            catch (Exception exc)
            {
                _sensor.LogAndThrowException(Logger.GetMethodName(), exc);
            }
            finally
            {
                CurrentFocusState = FocusState.Idle;
            }
        }

        public override double GetCurrentFocusDistance()
        {
            _sensor.CheckConnected();

            try
            {
                double focusDistance;
                _sensor.Instrument.GetCurrentStepperDistance(out focusDistance);
                return focusDistance;
            }
            catch (Exception exc)
            {
                _sensor.LogAndThrowException(Logger.GetMethodName(), exc);
            }

            // Reached only if LogAndThrowException returns without throwing.
            return double.NaN;
        }

        public override IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes()
        {
            // no further capture parameter supported
            return Enumerable.Empty<CaptureParameterType>();
        }

        public override bool IsSupported(CaptureParameterType captureParameterType)
        {
            // With the empty list this is false for every type, so CreateCaptureParameter always
            // throws ArgumentException.
            return ListSupportedCaptureParameterTypes().Contains(captureParameterType);
        }

        public override ICaptureParameter CreateCaptureParameter(CaptureParameterType type)
        {
            if (!IsSupported(type))
            {
                throw new ArgumentException("Unsupported capture parameter type.", nameof(type));
            }

            return null;
        }

        public void InjectFocusState(FocusState focusState)
        {
            // Sets the state without any instrument command; it decides whether the next SetFocus
            // or FocusToDistance is rejected as busy.
            CurrentFocusState = focusState;
        }
    }
}
