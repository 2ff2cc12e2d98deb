/*
 * Runs panorama capture on the instrument behind an SXSeriesSensor: it lists the capture
 * parameters it accepts with their defaults, turns the caller's parameters into overlap,
 * resolution, frame and exposure settings, and reduces the frame to either a vertex list or two
 * corner angles before it starts or estimates a panorama. StartPanorama and StopPanorama block
 * until State leaves Processing. They are woken through an AutoResetEvent that the State setter
 * signals, and State is changed by FirePanoramaComplete, by a sensor disconnect, or by a start
 * that fails. The Exception property is cleared at the start of each blocking call and is checked
 * again after the wait. Status and image callbacks turn instrument update events into the
 * feature's progress and image events.
 */
using System.Linq;
using System.Threading;
using Brimeto.Ssi.Connection;
using Brimeto.Sally.Panorama;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Sensor;
using Brimeto.Sally.InstrumentManager;
using Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;
using System.IO;
using Brimeto.Ssi.DriverCommon.Interfaces.Utilities.Types;
using Brimeto.Ssi.DriverCommon.Interfaces;
using System.Collections.Generic;
using System;
using PanoramaResolution = Brimeto.Sally.Panorama.PanoramaResolution;

namespace Brimeto.Ssi.Driver.SXSeries.Vision
{
    /// <summary>
    /// One instance is bound to one sensor and camera, so State, the start time and the reset event
    /// are shared between the blocking callers and the instrument callbacks.
    /// </summary>
    internal class CameraFeaturePanorama : CameraFeaturePanoramaBase
    {
        private readonly SXSeriesSensor      _sensor;
        private readonly CameraBase         _camera;
        /// <summary>
        /// The State setter signals this event on every change, so a waiting loop wakes at once
        /// instead of sitting out its full 1000 ms timeout.
        /// </summary>
        private readonly AutoResetEvent     _resetEventPanoramaStateChanged = new AutoResetEvent(false);
        /// <summary>
        /// Recorded when a panorama starts, then passed to MapToEstimate with each status update.
        /// </summary>
        private          DateTime           _startTime;


        #region Fields

        /// <summary>
        /// The list of resolutions offered to clients. CreateCaptureParameter takes First(), which
        /// throws on an empty sequence, and ExtractPanoramaSettings prefers Res04Millirad when it
        /// is present.
        /// </summary>
        private readonly IEnumerable<Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution>            _resolutions;

        #endregion

        public CameraFeaturePanorama(SXSeriesSensor sensor, CameraBase camera, IEnumerable<Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution> resolutions)
        {
            _sensor     = sensor;
            _camera     = camera;
            _resolutions= resolutions;

            // A disconnect forces State back to Idle, which ends any blocked StartPanorama or
            // StopPanorama loop.
            _sensor.ConnectionStateChanged += SensorOnConnectionStateChanged;
        }

        private void SensorOnConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            if (e.ConnectionState == ConnectionState.Disconnected)
                State = PanoramaState.Idle;
        }

        /// <summary>
        /// Overridden only to signal the reset event after each assignment, even when the value
        /// does not change.
        /// </summary>
        public override PanoramaState State
        {
            get => base.State;
            protected set
            {
                base.State = value;
                _resetEventPanoramaStateChanged.Set();
            }
        }

        /// <summary>
        /// State goes to Idle only after the completion event has been raised, so a blocked
        /// StartPanorama or StopPanorama returns after that call.
        /// </summary>
        internal void FirePanoramaComplete(SsiException exception)
        {
            FirePanoramaCompleteEvent(exception);
            State = PanoramaState.Idle;
        }

        public void FirePanoramaStatusUpdate(Brimeto.Sally.Panorama.PanoramaUpdate_Event update)
        {
            // The captured and total image counts are narrowed to ushort before they are mapped
            // into an estimate.
            PanoramaEstimate estimate = SXSeriesInstrument.MapToEstimate((ushort) update.Estimation.ImagesCaptured, (ushort) update.Estimation.ImagesTotal, _startTime, (int) update.Estimation.TimePredicted, _sensor.XnpConnection.UsesCirronet);
            FirePanoramaStatusUpdate(new PanoramaStatusUpdateEventArgs(estimate));
        }

        public void FirePanoramaCapture(Stream stream, IEnumerable<IImagingProperty> properties, Brimeto.Sally.Panorama.PanoramaUpdate_Event update)
        {
            // The zoom level is the last one the instrument recorded for this camera, not a value
            // carried by the update.
            int zoomLevel = _sensor.Instrument.GetLastZoomLevel(_camera.CameraInfo);
            // The stream is wrapped as a JPEG with no white balance, combining the update's image
            // properties with the caller's properties.
            ICapture capture = new CameraImage(ImageFormatType.Jpg, stream, WhiteBalanceType.NoUse, update.ImgProperties, properties, zoomLevel, 0);
            FirePanoramaImageUpdate(new PanoramaUpdateEventArgs(capture, (ushort) update.Estimation.ImagesCaptured));
        }

        public override IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes()
        {
            yield return CaptureParameterType.PanoramaResolution;
            yield return CaptureParameterType.PanoramaExposureMode;
            yield return CaptureParameterType.PanoramaOverlap;
            yield return CaptureParameterType.Frame;
        }

        public override bool IsSupported(CaptureParameterType captureParameterType)
        {
            // The iterator above is enumerated on each call, so the four yielded types are the
            // whole supported set.
            return ListSupportedCaptureParameterTypes().Contains(captureParameterType);
        }

        public override ICaptureParameter CreateCaptureParameter(CaptureParameterType type)
        {
            if (!IsSupported(type))
                throw new ArgumentException("Unsupported capture parameter type.", nameof(type));

            switch (type)
            {
                case CaptureParameterType.PanoramaResolution:
                    // The first configured resolution becomes the default, and the full list
                    // becomes the allowed choices.
                    return new CaptureParameterPanoramaResolution(_resolutions.First(), _resolutions);
                    
                case CaptureParameterType.Frame:
                    var frames = new List<FrameType> {FrameType.SphericalFrame, FrameType.Sector, FrameType.Frame, FrameType.Dome, FrameType.Ring, FrameType.MultiSector};
                    // The default is a full spherical frame from 0 to the instrument's maximum
                    // vertical angle, the same default that ExtractPanoramaSettings uses.
                    var captureParameterFrame = new CaptureParameterFrame(frames, 0, _sensor.Instrument.VerticalAngleLimitMaxF1);
                    captureParameterFrame.Frame = new FrameFull(0, _sensor.Instrument.VerticalAngleLimitMaxF1);
                    return captureParameterFrame;

                case CaptureParameterType.PanoramaOverlap:
                    // The overlap starts at Defaults.PanoramaOverlap and is created together with
                    // the values 10 and 50.
                    return new CaptureParameterPanoramaOverlap(Defaults.PanoramaOverlap, 10, 50);

                case CaptureParameterType.PanoramaExposureMode:
                    var panoramaExposureModes = new[] {PanoramaExposureMode.Auto, PanoramaExposureMode.Fixed};
                    return new CaptureParameterPanoramaExposureMode(PanoramaExposureMode.Auto, panoramaExposureModes);

                // This branch is never reached, because IsSupported already rejects every type
                // other than the four cases above.
                default:
                    throw new ArgumentException("Unsupported capture parameter type.", nameof(type));
            }
        }

        public override void StartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters)
        {
            // Cleared so that an error from an earlier run is not reported after this run's wait.
            Exception = null;

            // The parameters are materialized once, and Panorama reuses this array through its
            // "as" cast instead of enumerating the input again.
            var panoramicCaptureParameters = captureParameters.ToArray();
            try
            {
                Panorama(panoramicCaptureParameters);
            }
            catch (Exception exception)
            {
                // Failures from the connection check, the busy check, parameter extraction or the
                // instrument call arrive here. For failures after State was set, Panorama has
                // already put State back to Idle.
                _sensor.LogAndThrowException(Logger.GetMethodName(), exception, "", "");
            }

            // Blocks until completion or disconnect moves State off Processing. The one-second
            // timeout rechecks State even if another waiter took the event's single signal.
            while (State == PanoramaState.Processing)
            {
                _resetEventPanoramaStateChanged.WaitOne(1000);
            }

            // Reports an error that was recorded while the run was in progress.
            if (Exception != null)
                _sensor.LogAndThrowException(Logger.GetMethodName(), Exception, "", "");
        }

        private void Panorama(IEnumerable<IPanoramicCaptureParameter> captureParameters)
        {
            _sensor.CheckConnected();

            // Only one panorama may run at a time on this feature.
            if (State == PanoramaState.Processing)
            {
                throw new SensorBusyException("Panorama already running.");
            }

            IPanoramicCaptureParameter[] panoramicCaptureParameters = captureParameters as IPanoramicCaptureParameter[] ?? captureParameters.ToArray();

            int overlap;
            PanoramaResolution resolution;
            IFrame frame;
            ExposureMode exposureMode;
            // Settings are extracted before State changes, so bad input leaves State untouched.
            // Bad input includes two parameters of the same kind, which makes SingleOrDefault
            // throw, and unmapped enum values, which throw ArgumentOutOfRangeException.
            ExtractPanoramaSettings(panoramicCaptureParameters, out overlap, out resolution, out frame, out exposureMode);

            try
            {
                // State is set before the instrument call, so a completion reported while that
                // call is still running is not overwritten with Processing afterwards.
                State = PanoramaState.Processing;
                _startTime = DateTime.Now;

                // A MultiSector frame that does not implement IFramePolygonal falls through to
                // GetRectangleCorners, which has no MultiSector branch and throws
                // NotSupportedException.
                if (frame.FrameType == FrameType.MultiSector && frame is IFramePolygonal framePolygonal)
                {
                    var vertices = framePolygonal.VertexList.Select(i=> new SphericalAngle(i.HorizontalAngle, i.VerticalAngle));
                    _sensor.Instrument.StartPanorama(vertices, resolution, overlap, exposureMode);
                }
                else
                {
                    GetRectangleCorners(frame, out SphericalAngle rectangleTopLeft, out SphericalAngle rectangleBotRight);
                    _sensor.Instrument.StartPanorama(rectangleTopLeft, rectangleBotRight, resolution, overlap, exposureMode);
                }
            }
            catch (Exception)
            {
                // Resets State so that later calls are not rejected as busy after a failed start.
                State = PanoramaState.Idle;
                throw;
            }
        }


        /// <summary>
        /// Reduces a frame to corner angles in radians, where 2π is a full horizontal turn. Each
        /// branch needs both a matching FrameType and a matching interface; any other combination
        /// throws.
        /// </summary>
        private void GetRectangleCorners(IFrame frame, out SphericalAngle topLeft, out SphericalAngle bottomRight)
        {
            if (frame.FrameType == FrameType.Sector && frame is IFrameRectangular frameRectangular)
            {
                topLeft = Map(frameRectangular.UpperLeftCorner);
                bottomRight = Map(frameRectangular.LowerRightCorner);
            }
            else if (frame.FrameType == FrameType.Ring && frame is IFrameRing frameRing)
            {
                // A ring covers the full horizontal turn, from 0 to 2π, between its start and stop
                // vertical angles.
                topLeft = new SphericalAngle(0, frameRing.StartVerticalAngle);
                bottomRight = new SphericalAngle(2 * Math.PI, frameRing.StopVerticalAngle);
            }
            else if (frame.FrameType == FrameType.Frame && frame is IFrameRectangular frameRectangular1)
            {
                // Unlike Sector, the horizontal angles are swapped here. For example, an
                // upper-left H of 1.0 and a lower-right H of 2.0 give a top-left H of 2.0 and a
                // bottom-right H of 1.0, while the vertical angles are kept.
                topLeft = new SphericalAngle(frameRectangular1.LowerRightCorner.HorizontalAngle, frameRectangular1.UpperLeftCorner.VerticalAngle);
                bottomRight = new SphericalAngle(frameRectangular1.UpperLeftCorner.HorizontalAngle, frameRectangular1.LowerRightCorner.VerticalAngle);
            }
            else if (frame.FrameType == FrameType.Dome && frame is IFrameDome frameDome)
            {
                // A dome covers the full turn, from vertical angle 0 down to the dome's vertical
                // angle.
                topLeft = new SphericalAngle(0, 0);
                bottomRight = new SphericalAngle(2 * Math.PI, frameDome.VerticalAngle);
            }
            else if (frame.FrameType == FrameType.SphericalFrame && frame is IFrameFull frameFull)
            {
                // A full sphere spans the frame's minimum to maximum vertical limits over the full
                // turn.
                topLeft = new SphericalAngle(0, frameFull.VerticalLimitMin);
                bottomRight = new SphericalAngle(2 * Math.PI, frameFull.VerticalLimitMax);
            }
            else throw new NotSupportedException("Frame is not supported");
        }


        public override void StopPanorama()
        {
            // Cleared so that only an error from this stop's run is reported.
            Exception = null;

            try
            {
                Stop();
            }
            catch (Exception exception)
            {
                _sensor.LogAndThrowException(Logger.GetMethodName(), exception, "", "");
            }

            // Waits until the instrument reports the end of the run, or until the sensor
            // disconnects.
            while (State == PanoramaState.Processing)
            {
                _resetEventPanoramaStateChanged.WaitOne(1000);
            }

            // An OperationCanceledException is treated as the normal outcome of a stop and is not
            // rethrown. The check compares the exact type, so subclasses of it are still reported.
            if (Exception != null && Exception.GetType() != typeof(OperationCanceledException))
                _sensor.LogAndThrowException(Logger.GetMethodName(), Exception, "", "");
        }

        private void Stop()
        {
            _sensor.CheckConnected();
            _sensor.Instrument.StopPanorama();
        }

        /// <summary>
        /// Uses the same settings and frame geometry as Panorama, but does not change State and
        /// does not pass the exposure mode. It is refused while a panorama is running.
        /// </summary>
        public override IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters)
        {
            _sensor.CheckConnected();

            if (State == PanoramaState.Processing)
            {
                throw new SensorBusyException("Panorama already running.");
            }

            IPanoramicCaptureParameter[] panoramicCaptureParameters = captureParameters as IPanoramicCaptureParameter[] ?? captureParameters.ToArray();

            int overlap;
            PanoramaResolution resolution;
            IFrame frame;
            ExposureMode exposureMode;

            ExtractPanoramaSettings(panoramicCaptureParameters, out overlap, out resolution, out frame, out exposureMode);
            IPanoramaEstimate estimate;

            if (frame.FrameType == FrameType.MultiSector && frame is IFramePolygonal framePolygonal)
            {
                var vertices = framePolygonal.VertexList.Select(i => new SphericalAngle(i.HorizontalAngle, i.VerticalAngle));
                estimate = _sensor.Instrument.EstimatePanorama(vertices, resolution, overlap);
            }
            else
            {
                GetRectangleCorners(frame, out SphericalAngle rectangleTopLeft, out SphericalAngle rectangleBotRight);
                estimate = _sensor.Instrument.EstimatePanorama(rectangleTopLeft, rectangleBotRight, resolution, overlap);
            }
            return estimate;
        }
        
        /* for tests */
        internal void InjectPanoramaState(PanoramaState state)
        {
            // Goes through the overridden setter, so it also wakes any waiting loops.
            State = state;
        }

        #region PrivateMethods


        /// <summary>
        /// Fills in defaults first, then overrides each setting that has a matching parameter. With
        /// a null array, only the defaults are used.
        /// </summary>
        private void ExtractPanoramaSettings(IPanoramicCaptureParameter[] panoramicCaptureParameters, out int overlap, out PanoramaResolution resolution, out IFrame frame, out ExposureMode exposureMode)
        {
            overlap = Defaults.PanoramaOverlap;

            // Res04Millirad is preferred when it is offered. Otherwise the first resolution is
            // used; on an empty list, FirstOrDefault yields the enum's default value, which Map
            // rejects unless it equals one of its three cases.
            if (_resolutions.Any(r => Map(r) == PanoramaResolution.Res04Millirad))
                resolution = PanoramaResolution.Res04Millirad;
            else
                resolution = Map(_resolutions.FirstOrDefault());

            // With no frame parameter, the panorama covers the full sphere up to the instrument's
            // maximum vertical angle.
            frame = new FrameFull(0, _sensor.Instrument.VerticalAngleLimitMaxF1);
            exposureMode = Map(PanoramaExposureMode.Auto);

            /* parse user settings when available */
            if (panoramicCaptureParameters != null)
            {

                // SingleOrDefault throws InvalidOperationException when two overlap parameters are
                // given; the same rule applies to each of the lookups below.
                var overlapParameter = panoramicCaptureParameters.OfType<ICaptureParameterPanoramaOverlap>().SingleOrDefault();
                if (overlapParameter != null)
                {
                    overlap = overlapParameter.Overlap;
                }

                var resolutionParameter = panoramicCaptureParameters.OfType<ICaptureParameterPanoramaResolution>().SingleOrDefault();
                if (resolutionParameter != null)
                {
                    resolution = Map(resolutionParameter.Resolution);
                }

                var frameParameter = panoramicCaptureParameters.OfType<ICaptureParameterFrame>().SingleOrDefault();
                if (frameParameter != null)
                {
                    frame = frameParameter.Frame;
                }

                var exposureModeParameter = panoramicCaptureParameters.OfType<ICaptureParameterPanoramaExposureMode>().SingleOrDefault();
                if (exposureModeParameter != null)
                {
                    exposureMode = Map(exposureModeParameter.ExposureMode);
                }
            }

        }

        /// <summary>
        /// Converts between the two enums named PanoramaResolution; the unqualified name is the
        /// alias declared at the top of the file. Any value outside the three cases throws.
        /// </summary>
        private static PanoramaResolution Map(Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution resolution)
        {
            switch (resolution)
            {
                case Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution.Res04Millirad:
                    return PanoramaResolution.Res04Millirad;
                case Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution.Res009Millirad:
                    return PanoramaResolution.Res009Millirad;
                case Brimeto.Ssi.Interfaces.Vision.Panorama.PanoramaResolution.Res002Millirad:
                    return PanoramaResolution.Res002Millirad;
                default:
                    throw new ArgumentOutOfRangeException(nameof(resolution));
            }
        }

        /// <summary>
        /// Copies the horizontal and vertical angles unchanged into the instrument's angle type.
        /// </summary>
        private static SphericalAngle Map(HaVaAngles angles)
        {
            return new SphericalAngle(angles.HorizontalAngle, angles.VerticalAngle);
        }

        /// <summary>
        /// Only Auto and Fixed are mapped; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private static ExposureMode Map(PanoramaExposureMode exposureMode)
        {
            switch (exposureMode)
            {
                case PanoramaExposureMode.Auto:
                    return ExposureMode.Auto;
                case PanoramaExposureMode.Fixed:
                    return ExposureMode.Fixed;
                default:
                    throw new ArgumentOutOfRangeException(nameof(exposureMode));
            }
        }

        #endregion
    }
}
