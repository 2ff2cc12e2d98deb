using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision
{
    /// <summary>
    /// Digital zoom of the video: step 1 … number of magnifications.
    /// </summary>
    public class CaptureParameterVideoDigitalZoom : CaptureParameterBase, ICaptureParameterVideoDigitalZoom
    {
        private readonly IReadOnlyList<double> _magnifications;
        private int _zoomStep;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <param name="magnifications">Magnification of each zoom step, starting with step 1.</param>
        /// <param name="zoomStep">The chosen step.</param>
        /// <exception cref="ArgumentNullException"><paramref name="magnifications"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="magnifications"/> is empty.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="zoomStep"/> is not a step.</exception>
        public CaptureParameterVideoDigitalZoom(double[] magnifications, int zoomStep)
            : base(CaptureParameterType.VideoDigitalZoom)
        {
            if (magnifications == null)
            {
                throw new ArgumentNullException(nameof(magnifications));
            }
            if (magnifications.Length == 0)
            {
                throw new ArgumentException("At least one magnification is required.", nameof(magnifications));
            }
            _magnifications = Array.AsReadOnly((double[])magnifications.Clone());
            ZoomStep = zoomStep;
        }

        /// <inheritdoc />
        public int ZoomStep
        {
            get { return _zoomStep; }
            set { _zoomStep = CheckInRange(value, MinimumZoomStep, MaximumZoomStep, nameof(value)); }
        }

        /// <inheritdoc />
        public int MinimumZoomStep
        {
            get { return 1; }
        }

        /// <inheritdoc />
        public int MaximumZoomStep
        {
            get { return _magnifications.Count; }
        }

        /// <inheritdoc />
        public IReadOnlyList<double> Magnifications
        {
            get { return _magnifications; }
        }

        /// <inheritdoc />
        public double Magnification
        {
            get { return _magnifications[_zoomStep - 1]; }
        }
    }

    /// <summary>
    /// Quality of the video, 0…1.
    /// </summary>
    public class CaptureParameterVideoQuality : CaptureParameterBase, ICaptureParameterVideoQuality
    {
        private double _quality;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="quality"/> is outside 0…1.</exception>
        public CaptureParameterVideoQuality(double quality)
            : base(CaptureParameterType.VideoQuality)
        {
            Quality = quality;
        }

        /// <inheritdoc />
        public double Quality
        {
            get { return _quality; }
            set { _quality = CheckInRange(value, 0.0, 1.0, nameof(value)); }
        }
    }

    /// <summary>
    /// Size of the video frames, one of the sizes the camera offers for video.
    /// </summary>
    public class CaptureParameterVideoResolution : CaptureParameterBase, ICaptureParameterVideoResolution
    {
        private readonly IReadOnlyList<Resolution> _supportedResolutions;
        private Resolution _resolution;

        /// <summary>
        /// Creates the parameter.
        /// </summary>
        /// <exception cref="ArgumentException">The list is null or empty, or does not hold <paramref name="resolution"/>.</exception>
        public CaptureParameterVideoResolution(IEnumerable<Resolution> supportedResolutions, Resolution resolution)
            : base(CaptureParameterType.VideoResolution)
        {
            _supportedResolutions = CopyChoices(supportedResolutions, nameof(supportedResolutions));
            Resolution = resolution;
        }

        /// <inheritdoc />
        public Resolution Resolution
        {
            get { return _resolution; }
            set { _resolution = CheckChoice(value, _supportedResolutions, nameof(value)); }
        }

        /// <inheritdoc />
        public IEnumerable<Resolution> SupportedResolutions
        {
            get { return _supportedResolutions; }
        }
    }
}
